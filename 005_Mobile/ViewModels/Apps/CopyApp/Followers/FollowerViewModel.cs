/*
 * One row of the copyings list. It shows the strategy name, equity, all-time return and state, and
 * offers the actions that the current state allows. The constructor subscribes to equity
 * invalidation, follower updates and status changes, builds the action menu, sets which actions
 * are visible, and starts loading the return. Every follower update reloads the return, and every
 * status change for this follower recomputes which actions are visible. Dispose undoes the
 * subscriptions and disposes the equity source.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.Performance;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// One copying: its strategy, equity, all-time return and state, and the actions its state allows.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FollowerViewModel))]
    public sealed class FollowerViewModel : ViewModelBase, IFollowerViewModel, IDisposable
    {
        private readonly FollowerStatusTracker _statusTracker;
        private readonly IFollowerEquityValueSource _equity;
        /// <summary>
        /// Add funds, remove funds, set stop loss and stop copying are visible only while the
        /// copying is Replicating.
        /// </summary>
        private readonly ActionMenuItemViewModel[] _runningActions;
        private readonly ActionMenuItemViewModel _restart;
        private readonly IFollowerPerformanceRepository _performanceRepository;

        public FollowerViewModel(IFollower follower, FollowerStatusTracker statusTracker, IFollowerEquityValueSourceFactory equityFactory, CopyingNavigator navigator,
            IFollowerPerformanceRepository performanceRepository)
        {
            Follower = follower;
            _statusTracker = statusTracker;
            _performanceRepository = performanceRepository;
            _equity = equityFactory.Create(follower);
            _equity.Invalidated += OnUpdated;
            follower.Updated += OnUpdated;
            statusTracker.StatusChanged += OnStatusChanged;
            // Each command opens the matching screen for this follower.
            _runningActions = new ActionMenuItemViewModel[]
            {
                new AddFundsMenuItemViewModel(new MobileCommand(() => navigator.ShowAddFunds(follower))),
                new RemoveFundsMenuItemViewModel(new MobileCommand(() => navigator.ShowRemoveFunds(follower))),
                new SetEquityStopLossMenuItemViewModel(new MobileCommand(() => navigator.ShowSetEquityStopLoss(follower))),
                new StopCopyingMenuItemViewModel(new MobileCommand(() => navigator.ShowStopCopying(follower)))
            };
            _restart = new RestartCopyingMenuItemViewModel(new MobileCommand(() => navigator.ShowRestartCopying(follower)));
            // The menu list starts with this view model itself, then the four running actions,
            // then restart.
            var items = new List<IViewModel> { this };
            items.AddRange(_runningActions);
            items.Add(_restart);
            ActionMenuItems = items;
            ShowDetailsCommand = new MobileCommand(() => navigator.ShowDetails(follower));
            // Sets the initial visibility, since no status event may arrive for a while.
            UpdateActions();
            // The load is not awaited. The return reads null until the history arrives.
            _ = LoadRoiAsync();
        }

        public IFollower Follower { get; }

        public long Id => Follower.Id;

        public string StrategyProviderName => Follower.StrategyProvider.Name;

        /// <summary>
        /// Always uses two decimals, and shows "-" while the equity is unknown.
        /// </summary>
        public string EquityText => _equity.Value?.ToString("N2", CultureInfo.CurrentCulture) ?? "-";

        public ValueViewModel<decimal?> ReturnOnInvestmentViewModel { get; } = new ValueViewModel<decimal?>(null);

        public CopyingStatus CopyingStatus => _statusTracker.GetStatus(Follower.Id);

        /// <summary>
        /// Replicating uses the localized text. Every other status shows its enum name.
        /// </summary>
        public string CopyingStatusDescription => CopyingStatus == CopyingStatus.Replicating ? MobileStrings.CurrentlyCopying : CopyingStatus.ToString();

        public bool IsCollateralOver => false;

        public bool StrategyProviderHasStoppedOrDeleted => !Follower.StrategyProvider.IsStarted;

        public IEnumerable<IViewModel> ActionMenuItems { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public void Dispose()
        {
            _equity.Invalidated -= OnUpdated;
            _equity.Dispose();
            Follower.Updated -= OnUpdated;
            _statusTracker.StatusChanged -= OnStatusChanged;
        }

        /// <summary>The copying's all-time return, in percent, from its history.</summary>
        private async Task LoadRoiAsync()
        {
            FollowerPerformance performance = await _performanceRepository.GetPerformanceAsync(Follower, PublicCancellationToken.None);
            if (performance != null)
            {
                // Converts the rate to percent, so 0.125 becomes 12.5. A null performance leaves
                // the previous value in place.
                ReturnOnInvestmentViewModel.Value = performance.AllTimeTwroiRate * 100;
            }
        }

        private void OnUpdated()
        {
            // Every follower update starts a fresh load of the return.
            _ = LoadRoiAsync();
            RaisePropertyChanged(nameof(EquityText));
            RaisePropertyChanged(nameof(StrategyProviderName));
            RaisePropertyChanged(nameof(StrategyProviderHasStoppedOrDeleted));
        }

        private void OnStatusChanged(long followerId)
        {
            if (followerId != Follower.Id)
            {
                return;
            }

            RaisePropertyChanged(nameof(CopyingStatus));
            RaisePropertyChanged(nameof(CopyingStatusDescription));
            UpdateActions();
        }

        /// <summary>
        /// A state that is neither Replicating nor Stopped, such as Stopping or Updating, hides
        /// every action including restart.
        /// </summary>
        private void UpdateActions()
        {
            bool isStopped = CopyingStatus == CopyingStatus.Stopped;
            bool isRunning = CopyingStatus == CopyingStatus.Replicating;
            foreach (ActionMenuItemViewModel action in _runningActions)
            {
                action.IsVisible = isRunning;
            }

            _restart.IsVisible = isStopped;
        }
    }
}
