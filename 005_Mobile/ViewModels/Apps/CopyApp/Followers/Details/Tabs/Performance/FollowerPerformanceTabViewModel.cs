/*
 * Fills the performance tab of one copying. Its data is fetched at construction and again on every
 * Updated event of the copying. Each load feeds the ROI card through a list that the card's period
 * function reads, sets the general card's all-time return and replaces the content of the trade
 * statistics card. The strategy details card and the command to open the copied strategy are fixed
 * at construction. Dispose stops listening for updates and disposes the general card.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Performance;
using Common.Domain.Copy.Roi;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// How a copying performs: its account and state, return and trade statistics (from its own history, loaded
    /// again each time the copying changes), and the strategy it copies, with the way to that strategy.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FollowerPerformanceTabViewModel))]
    public sealed class FollowerPerformanceTabViewModel : ViewModelBase, ITabViewModel, IDisposable
    {
        private readonly IFollower _follower;
        private readonly IFollowerPerformanceRepository _performanceRepository;
        private readonly FollowerGeneralCardViewModel _generalCard;
        private readonly RoiCardViewModel _roiCard;
        private readonly FollowerTradeStatisticCardViewModel _tradeStatisticCard = new FollowerTradeStatisticCardViewModel();
        /// <summary>
        /// Starts empty so the ROI card has a list to read before the first load; each load
        /// replaces the list rather than changing it.
        /// </summary>
        private IReadOnlyList<Roi> _rois = new Roi[0];

        public FollowerPerformanceTabViewModel(IFollower follower, IFactory<IFollower, FollowerGeneralCardViewModel> generalCardFactory,
            StrategyProviderListServices strategyProviderListServices, IFollowerPerformanceRepository performanceRepository)
        {
            _follower = follower;
            _performanceRepository = performanceRepository;
            _generalCard = generalCardFactory.Create(follower);
            StrategyProviderDetailsCardViewModel = new StrategyProviderDetailsCardViewModel(follower.StrategyProvider);
            NavigateToRelatedStrategyProviderCommand = new MobileCommand(() => strategyProviderListServices.ShowDetails(follower.StrategyProvider));
            // The lambda reads the field at call time, so once _rois is replaced, a Refresh makes
            // the card use the new list.
            _roiCard = new RoiCardViewModel(follower.StrategyProvider.IsLive, period => RoiPeriods.Of(_rois, period));
            _follower.Updated += OnFollowerUpdated;
            // Loads are not awaited, so the constructor returns before any data arrives.
            _ = LoadAsync();
        }

        public string Title => "Performance";

        public IFollowerGeneralCardViewModel GeneralCardViewModel => _generalCard;

        public IFollowerRoiCardViewModel RoiCardViewModel => _roiCard;

        public IFollowerTradeStatisticCardViewModel TradeStatisticCardViewModel => _tradeStatisticCard;

        public IStrategyProviderDetailsCardViewModel StrategyProviderDetailsCardViewModel { get; }

        public bool CanNavigateToRelatedStrategyProvider => true;

        public MvvmCross.Platform.Core.IMobileCommand NavigateToRelatedStrategyProviderCommand { get; }

        public void Dispose()
        {
            _follower.Updated -= OnFollowerUpdated;
            _generalCard.Dispose();
        }

        private void OnFollowerUpdated()
        {
            _ = LoadAsync();
        }

        private async Task LoadAsync()
        {
            FollowerPerformance performance = await _performanceRepository.GetPerformanceAsync(_follower, PublicCancellationToken.None);
            // A null result leaves the cards as the previous load set them, or in their initial
            // state.
            if (performance == null)
            {
                return;
            }

            _rois = performance.Rois;
            _roiCard.Refresh();
            // The rate is a fraction and the card takes a percentage: 0.125 becomes 12.5.
            _generalCard.AllTimeRoi = performance.AllTimeTwroiRate * 100;
            // Each load creates a new view model rather than updating the old one in place; the
            // deposit currency is null when the strategy has no details.
            _tradeStatisticCard.TradeStatisticViewModel = new CopyTradeStatisticViewModel(performance.Deals, performance.Balance,
                _follower.StrategyProvider.Details?.DepositCurrency, "All time");
        }
    }
}
