using System.Collections.Generic;
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// The price alerts of the account, with a command to cancel them all.
    /// </summary>
    public interface IPriceAlertsListViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IPriceAlertViewModel> Items { get; }

        LoadingStatusViewModel LoadingStatusViewModel { get; }

        IMobileCommand CancelAllCommand { get; }

        bool IsCancelAllVisible { get; }
    }
}
