/*
 * Hosts the start-up performance page as six tabs, each injected by the container: full log,
 * critical, hotspots, bootstrap, container and UI events, in that order in a UI-thread collection.
 * The full log tab starts selected, and SelectedTabViewModel changes go through SetProperty.
 * Swiping stays unlocked and the page reports itself initialized at once, since both are fixed
 * values; the onboarding ribbon is passed through unchanged.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>
    /// The start-up performance test tool: the measures of the start-up, whole and by kind.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartupPerformanceTestToolViewModel))]
    public sealed class StartupPerformanceTestToolViewModel : ViewModelBase, IStartupPerformanceTestToolViewModel
    {
        private ITabViewModel _selectedTabViewModel;

        public StartupPerformanceTestToolViewModel(
            StartupPerformanceTestToolFullLogTabViewModel fullLog,
            StartupPerformanceTestToolCriticalEventsTabViewModel critical,
            StartupPerformanceTestToolHotspotEventsTabViewModel hotspots,
            StartupPerformanceTestToolBootstrapEventsTabViewModel bootstrap,
            StartupPerformanceTestToolContainerEventsTabViewModel container,
            StartupPerformanceTestToolUIEventsTabViewModel ui,
            IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            // The array order is the tab order, so moving a tab means moving it here.
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[] { fullLog, critical, hotspots, bootstrap, container, ui });
            // Set on the field directly, so no change notification fires during construction.
            _selectedTabViewModel = fullLog;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        /// <summary>
        /// Fixed analytics id for this screen.
        /// </summary>
        public string AnalyticScreenId => "StartupPerformanceTestTool";

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool IsInitialized => true;

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }
    }
}
