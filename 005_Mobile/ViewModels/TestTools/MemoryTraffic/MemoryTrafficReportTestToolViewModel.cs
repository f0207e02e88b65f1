/*
 * Hosts the memory traffic page as two tabs, allocations then unbound view models, each injected
 * by the container and placed in a UI-thread collection in that order. The allocations tab starts
 * selected, and later selections go through SetProperty. Swiping stays unlocked and the page
 * reports itself initialized at once, since both are fixed values.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// The memory traffic test tool: allocations by type and the view models left without a view.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MemoryTrafficReportTestToolViewModel))]
    public sealed class MemoryTrafficReportTestToolViewModel : ViewModelBase, IMemoryTrafficReportTestToolViewModel
    {
        private ITabViewModel _selectedTabViewModel;

        public MemoryTrafficReportTestToolViewModel(
            MemoryTrafficReportTestToolAllocationsTabViewModel allocations,
            MemoryTrafficReportTestToolUnboundViewModelsTabViewModel unbound,
            IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            // The order of this array is the order of the tabs in the collection.
            TabViewModelCollection = new UIThreadCollection<ITabViewModel>(new ITabViewModel[] { allocations, unbound });
            // Written to the field directly, so no change notification fires during construction.
            _selectedTabViewModel = allocations;
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
        }

        public string AnalyticScreenId => "MemoryTrafficReportTestTool";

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
