using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The balance line under the main screen's header: one page shown at a time, a tap shows the next.
    /// </summary>
    public interface IBalanceLineViewModel : INotifyPropertyChanged
    {
        IMobileCommand SwitchToNextPageCommand { get; }

        BalanceLineState State { get; }

        int TabsCount { get; }

        int SelectedTabIndex { get; }

        /// <summary>True once there is an account whose figures the line can show.</summary>
        bool IsVisibleOnMainMenu { get; }

        IBalancePageViewModel BalancePageViewModel { get; }

        IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

        IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

        ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

        IBonusesPageViewModel BonusesPageViewModel { get; }
    }
}
