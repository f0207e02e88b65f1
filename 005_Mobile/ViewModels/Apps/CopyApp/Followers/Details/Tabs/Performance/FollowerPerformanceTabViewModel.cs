using System;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Roi;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// How a copying performs: its account and state, return and trade statistics, and the strategy it
    /// copies, with the way to that strategy.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FollowerPerformanceTabViewModel))]
    public sealed class FollowerPerformanceTabViewModel : ViewModelBase, ITabViewModel, IDisposable
    {
        private readonly FollowerGeneralCardViewModel _generalCard;

        public FollowerPerformanceTabViewModel(IFollower follower, IFactory<IFollower, FollowerGeneralCardViewModel> generalCardFactory,
            StrategyProviderListServices strategyProviderListServices)
        {
            _generalCard = generalCardFactory.Create(follower);
            StrategyProviderDetailsCardViewModel = new StrategyProviderDetailsCardViewModel(follower.StrategyProvider);
            NavigateToRelatedStrategyProviderCommand = new MobileCommand(() => strategyProviderListServices.ShowDetails(follower.StrategyProvider));
            RoiCardViewModel = new RoiCardViewModel(follower.StrategyProvider.IsLive, _ => new Roi[0]);
        }

        public string Title => "Performance";

        public IFollowerGeneralCardViewModel GeneralCardViewModel => _generalCard;

        public IFollowerRoiCardViewModel RoiCardViewModel { get; }

        public IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel => null;

        public IStrategyProviderDetailsCardViewModel StrategyProviderDetailsCardViewModel { get; }

        public bool CanNavigateToRelatedStrategyProvider => true;

        public MvvmCross.Platform.Core.IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }

        public void Dispose()
        {
            _generalCard.Dispose();
        }
    }
}
