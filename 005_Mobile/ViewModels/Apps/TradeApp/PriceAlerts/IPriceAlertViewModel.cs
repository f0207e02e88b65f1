using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// A price alert of the list.
    /// </summary>
    public interface IPriceAlertViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }

        /// <summary>E.g. "Bid ≥".</summary>
        string ConditionString { get; }

        string PriceString { get; }

        ValueViewModel<SymbolStatusInfo> SymbolStatus { get; }

        IMobileCommand CancelPriceAlertCommand { get; }
    }
}
