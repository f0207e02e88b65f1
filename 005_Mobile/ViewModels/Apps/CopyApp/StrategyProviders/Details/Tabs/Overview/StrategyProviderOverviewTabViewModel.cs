/*
 * Overview tab of a strategy. It takes a snapshot of the user's followers of this strategy and
 * builds an ROI card that fetches each period's points from the ROI repository. It also builds the
 * details, trade statistics and followers cards. It listens to the repository's Loaded event to
 * refresh the ROI card and to the strategy's Updated event to refresh the followers card; Dispose
 * removes both handlers. The command leads to the user's copying of the strategy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// A strategy's return and details, with the way to the user's copying of it when there is one
    /// (the user picks which when there are several).
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderOverviewTabViewModel))]
    public sealed class StrategyProviderOverviewTabViewModel : ViewModelBase, IStrategyProviderOverviewTabViewModel, IDisposable
    {
        private readonly IReadOnlyList<IFollower> _relatedFollowers;
        private readonly IStrategyProvider _strategyProvider;
        private readonly IStrategyRoiRepository _roiRepository;
        private readonly RoiCardViewModel _roiCard;
        private readonly StrategyProviderFollowersCardViewModel _followersCard;

        public StrategyProviderOverviewTabViewModel(
            IStrategyProvider strategyProvider,
            IFollowerRepository followerRepository,
            IStrategyRoiRepository roiRepository,
            CopyingNavigator navigator,
            INavigationService navigationService,
            IFactory<IReadOnlyList<IFollower>, SelectInvestmentDialogFragmentViewModel> selectInvestmentFactory,
            IFactory<IStrategyProvider, StrategyProviderTradeStatisticCardViewModel> tradeStatisticFactory,
            IAnalyticService analyticService)
        {
            // Taken once at construction, so followers added or removed later change neither the
            // command's target nor whether it can run.
            _relatedFollowers = followerRepository.Followers.Where(f => f.StrategyProvider.Id == strategyProvider.Id).ToList();
            _strategyProvider = strategyProvider;
            _roiRepository = roiRepository;
            // The card asks the repository on each period selection and each refresh, so it shows
            // whatever the repository holds at that moment.
            _roiCard = new RoiCardViewModel(strategyProvider.IsLive, period => roiRepository.GetRois(strategyProvider, period));
            _roiRepository.Loaded += OnRoisLoaded;
            DetailsCardViewModel = new StrategyProviderDetailsCardViewModel(strategyProvider);
            TradeStatisticCardViewModel = tradeStatisticFactory.Create(strategyProvider);
            _followersCard = new StrategyProviderFollowersCardViewModel(strategyProvider);
            // Both subscriptions must be undone in Dispose; otherwise the repository and the
            // strategy keep this tab and its cards referenced and refreshing.
            strategyProvider.Updated += _followersCard.Refresh;
            NavigateToRelatedFollowerCommand = new MobileCommand(
                () =>
                {
                    analyticService.Track(new GoToInvestmentTapEvent());
                    // A single follower opens its details directly, and more than one opens a
                    // dialog to pick which. The can-execute check keeps the case of zero followers
                    // from reaching this point.
                    if (_relatedFollowers.Count == 1)
                    {
                        navigator.ShowDetails(_relatedFollowers[0]);
                    }
                    else
                    {
                        navigationService.Navigate(() => selectInvestmentFactory.Create(_relatedFollowers));
                    }
                },
                () => CanNavigateToRelatedFollower);
        }

        public string Title => "Overview";

        public IStrategyProviderRoiCardViewModel RoiCardViewModel => _roiCard;

        public IStrategyProviderTradeStatisticCardViewModel TradeStatisticCardViewModel { get; }

        public IStrategyProviderDetailsCardViewModel DetailsCardViewModel { get; }

        public IStrategyProviderFollowersCardViewModel FollowersCardViewModel => _followersCard;

        public bool CanNavigateToRelatedFollower => _relatedFollowers.Count > 0;

        public IMobileCommand NavigateToRelatedFollowerCommand { get; }

        public void Dispose()
        {
            _roiRepository.Loaded -= OnRoisLoaded;
            _strategyProvider.Updated -= _followersCard.Refresh;
        }

        private void OnRoisLoaded(long strategyProviderId)
        {
            // Loaded carries a strategy id, and loads for other strategies are ignored.
            if (strategyProviderId == _strategyProvider.Id)
            {
                _roiCard.Refresh();
            }
        }
    }
}
