using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard
{
    /// <summary>
    /// A copying's trade statistics, worked out from its deals since it started (the only period there is to show).
    /// </summary>
    public sealed class FollowerTradeStatisticCardViewModel : ViewModelBase, IFollowerTradeStatisticCardViewModel
    {
        private ICopyTradeStatisticViewModel _tradeStatistic;

        public ICopyTradeStatisticViewModel TradeStatisticViewModel
        {
            get => _tradeStatistic;
            set => SetProperty(ref _tradeStatistic, value);
        }

        public IMobileCommand ChangeStatisticPeriodCommand { get; } = new MobileCommand(() => { }, () => false);
    }
}
