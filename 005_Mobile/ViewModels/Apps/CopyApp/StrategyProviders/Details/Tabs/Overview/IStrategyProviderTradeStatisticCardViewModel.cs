using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The strategy's trade statistics with a period switch.
    /// </summary>
    public interface IStrategyProviderTradeStatisticCardViewModel : INotifyPropertyChanged
    {
        ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }

        IMobileCommand ChangeStatisticPeriodCommand { get; }
    }
}
