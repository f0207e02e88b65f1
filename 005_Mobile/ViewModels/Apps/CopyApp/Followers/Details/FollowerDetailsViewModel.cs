/*
 * Detail page for one copying, with a single performance tab, the copying's action menu and one
 * main button. It builds its own FollowerViewModel for the copying, and any property change on
 * that view model refreshes the button's title and visibility, since both come from the copying's
 * status. Opening the page tracks an analytics event for the copied strategy. Dispose disposes the
 * follower and performance view models the page created.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    /// <summary>
    /// One copying: its performance tab, the main action its state allows (add funds while copying,
    /// restart once stopped) and its action menu.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FollowerDetailsViewModel))]
    public sealed class FollowerDetailsViewModel : ViewModelBase, IFollowerDetailsViewModel, IDisposable
    {
        private readonly FollowerViewModel _follower;
        private readonly FollowerPerformanceTabViewModel _performance;
        private ITabViewModel _selectedTab;
        private bool _isGrayedBackgroundVisible;

        public FollowerDetailsViewModel(
            IFollower follower,
            IFactory<IFollower, FollowerViewModel> followerFactory,
            IFactory<IFollower, FollowerPerformanceTabViewModel> performanceFactory,
            CopyingNavigator navigator,
            IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel,
            IAnalyticService analyticService)
        {
            _follower = followerFactory.Create(follower);
            // Neither button property has a field, so re-raising both on any change is how
            // bindings learn of a new status.
            _follower.PropertyChanged += (s, e) => OnStateChanged();
            _performance = performanceFactory.Create(follower);
            _selectedTab = _performance;
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[] { _performance });
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            // Only Stopped leads to restart, and any other status opens add funds; this matches
            // the button being visible only for Replicating and Stopped.
            DefaultActionButtonCommand = new MobileCommand(() =>
            {
                if (IsStopped)
                {
                    navigator.ShowRestartCopying(follower);
                }
                else
                {
                    navigator.ShowAddFunds(follower);
                }
            });
            IStrategyProvider s = follower.StrategyProvider;
            // Fired once per construction, from the strategy provider's current values; a null
            // Details leaves the currency null.
            analyticService.Track(new InvestmentStrategyOpenedEvent(s.Id, false, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive));
        }

        public string AnalyticScreenId => "CopyFollowerDetails";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTab;
            set => SetProperty(ref _selectedTab, value);
        }

        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public string DefaultActionButtonTitle => IsStopped ? MobileStrings.RestartCopying : MobileStrings.AddFunds;

        /// <summary>
        /// Pending, Updating and Stopping hide the button.
        /// </summary>
        public bool DefaultActionButtonVisible => _follower.CopyingStatus == CopyingStatus.Replicating || IsStopped;

        public IMobileCommand DefaultActionButtonCommand { get; }

        public IEnumerable<IViewModel> ActionMenuItems => _follower.ActionMenuItems;

        public bool IsGrayedBackgroundVisible
        {
            get => _isGrayedBackgroundVisible;
            set => SetProperty(ref _isGrayedBackgroundVisible, value);
        }

        private bool IsStopped => _follower.CopyingStatus == CopyingStatus.Stopped;

        public void Dispose()
        {
            _follower.Dispose();
            _performance.Dispose();
        }

        private void OnStateChanged()
        {
            RaisePropertyChanged(nameof(DefaultActionButtonTitle));
            RaisePropertyChanged(nameof(DefaultActionButtonVisible));
        }
    }
}
