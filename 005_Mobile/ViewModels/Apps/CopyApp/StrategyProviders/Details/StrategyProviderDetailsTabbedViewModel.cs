/*
 * Strategy details page with four tabs and a copy button. The constructor builds the overview,
 * positions, history and description tabs from their factories and selects the overview. It looks
 * once for a follower of this strategy that the status tracker reports as Stopped. That lookup
 * fixes both the button's title and what its command does: restart that copying through the
 * copying navigator, or navigate to a new start copying screen. The constructor also tracks the
 * page-opened analytics event.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    /// <summary>
    /// One strategy: its overview, positions, history and description tabs, and the button that starts
    /// copying it, or restarts the user's stopped copying of it.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderDetailsTabbedViewModel))]
    public sealed class StrategyProviderDetailsTabbedViewModel : ViewModelBase, IStrategyProviderDetailsTabbedViewModel
    {
        private ITabViewModel _selectedTab;
        private bool _isGrayedBackgroundVisible;

        public StrategyProviderDetailsTabbedViewModel(
            IStrategyProvider strategyProvider,
            IFollowerRepository followerRepository,
            FollowerStatusTracker statusTracker,
            CopyingNavigator copyingNavigator,
            INavigationService navigationService,
            IFactory<IStrategyProvider, StartCopyingViewModel> startCopyingFactory,
            IFactory<IStrategyProvider, StrategyProviderOverviewTabViewModel> overviewFactory,
            IFactory<IStrategyProvider, StrategyProviderDescriptionTabViewModel> descriptionFactory,
            IFactory<IStrategyProvider, StrategyProviderPositionsTabViewModel> positionsFactory,
            IFactory<IStrategyProvider, StrategyProviderHistoryTabViewModel> historyFactory,
            IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel,
            IAnalyticService analyticService)
        {
            StrategyProviderOverviewTabViewModel overview = overviewFactory.Create(strategyProvider);
            // Set straight into the field, so no change notification is raised for the first
            // selection.
            _selectedTab = overview;
            // The collection keeps this order: overview, positions, history, description.
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[]
            {
                overview, positionsFactory.Create(strategyProvider), historyFactory.Create(strategyProvider), descriptionFactory.Create(strategyProvider)
            });
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            // Evaluated only once, so a copying stopped after the page opens does not change the
            // button. If several followers of the strategy are stopped, the first in the
            // repository's list wins.
            IFollower stopped = followerRepository.Followers.FirstOrDefault(
                f => f.StrategyProvider.Id == strategyProvider.Id && statusTracker.GetStatus(f.Id) == CopyingStatus.Stopped);
            StartOrRestartCopyingButtonTitle = stopped != null ? MobileStrings.RestartCopying : MobileStrings.StartCopying;
            StartOrRestartCopyingCommand = new MobileCommand(() =>
            {
                if (stopped != null)
                {
                    copyingNavigator.ShowRestartCopying(stopped);
                }
                else
                {
                    // The factory is wrapped in a lambda, so the start copying view model is
                    // created when the navigation service calls it, not when the page is built.
                    navigationService.Navigate(() => startCopyingFactory.Create(strategyProvider));
                }
            });
            IStrategyProvider s = strategyProvider;
            analyticService.Track(new StrategyPageOpenedEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive));
        }

        public string AnalyticScreenId => "CopyStrategyProviderDetails";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTab;
            set => SetProperty(ref _selectedTab, value);
        }

        /// <summary>
        /// Fixed values: swiping between tabs is never locked, the page counts as initialized from
        /// the start, and the action menu is empty and hidden.
        /// </summary>
        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public string StartOrRestartCopyingButtonTitle { get; }

        public IMobileCommand StartOrRestartCopyingCommand { get; }

        public IEnumerable<IViewModel> ActionMenuItems { get; } = new IViewModel[0];

        public bool IsActionMenuVisible => false;

        /// <summary>
        /// Writable through the interface, unlike the page's other flags.
        /// </summary>
        public bool IsGrayedBackgroundVisible
        {
            get => _isGrayedBackgroundVisible;
            set => SetProperty(ref _isGrayedBackgroundVisible, value);
        }
    }
}
