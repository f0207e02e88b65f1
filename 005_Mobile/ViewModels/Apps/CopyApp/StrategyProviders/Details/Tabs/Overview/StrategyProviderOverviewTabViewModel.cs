using System.Linq;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// A strategy's return and details, with the way to the user's copying of it when there is one.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderOverviewTabViewModel))]
    public sealed class StrategyProviderOverviewTabViewModel : ViewModelBase, IStrategyProviderOverviewTabViewModel
    {
        private readonly IFollower _relatedFollower;

        public StrategyProviderOverviewTabViewModel(IStrategyProvider strategyProvider, IFollowerRepository followerRepository, CopyingNavigator navigator)
        {
            _relatedFollower = followerRepository.Followers.FirstOrDefault(f => f.StrategyProvider.Id == strategyProvider.Id);
            RoiCardViewModel = new RoiCardViewModel(strategyProvider.IsLive, _ => new Roi[0]);
            DetailsCardViewModel = new StrategyProviderDetailsCardViewModel(strategyProvider);
            NavigateToRelatedFollowerCommand = new MobileCommand(() => navigator.ShowDetails(_relatedFollower), () => CanNavigateToRelatedFollower);
        }

        public IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }

        public IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel => null;

        public IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }

        public IStrategyProviderFollowersCardViewModel FollowersCardViewModel => null;

        public bool CanNavigateToRelatedFollower => _relatedFollower != null;

        public IMobileCommand NavigateToRelatedFollowerCommand { get; }
    }
}
