using System.ComponentModel;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// The form of a new price alert: symbol, bid or ask, above or below which price, popup and comment.
    /// </summary>
    public interface ICreateNewAlertContentViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        IPriceAlertSymbolSelectorViewModel SymbolSelectorViewModel { get; }

        QuoteType SpotPriceType { get; set; }

        ConditionType ConditionType { get; set; }

        decimal SpotPrice { get; set; }

        decimal PipSize { get; }

        bool ShowPopup { get; set; }

        string Comment { get; set; }

        bool AccountIsSharedWithMe { get; }

        IMobileCommand CreateAlertCommand { get; }
    }
}
