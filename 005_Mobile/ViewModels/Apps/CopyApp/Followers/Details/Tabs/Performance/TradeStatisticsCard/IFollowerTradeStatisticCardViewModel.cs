using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard
{
    /// <summary>
    /// The copying's trade statistics with a period switch.
    /// </summary>
    public interface IFollowerTradeStatisticCardViewModel : INotifyPropertyChanged
    {
        ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }

        IMobileCommand ChangeStatisticPeriodCommand { get; }
    }
}
