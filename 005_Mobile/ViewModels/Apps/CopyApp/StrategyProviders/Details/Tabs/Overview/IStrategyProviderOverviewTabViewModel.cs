/*
 * Contract for the overview tab: the ROI, trade statistics, details and followers cards, and a
 * command to the user's own copying of the strategy, with a flag saying whether such a copying
 * exists.
 */
using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The strategy's return, statistics, details and followers.
    /// </summary>
    public interface IStrategyProviderOverviewTabViewModel : ITabViewModel
    {
        IStrategyProviderRoiCardViewModel RoiCardViewModel { get; }

        IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }

        IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }

        IStrategyProviderFollowersCardViewModel FollowersCardViewModel { get; }

        bool CanNavigateToRelatedFollower { get; }

        IMobileCommand NavigateToRelatedFollowerCommand { get; }
    }
}
