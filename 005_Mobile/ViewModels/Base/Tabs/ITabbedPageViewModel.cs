using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// A screen made of tabs, with the onboarding ribbon over them.
    /// </summary>
    public interface ITabbedPageViewModel : INavigatableViewModel
    {
        IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; }

        ITabViewModel SelectedTabViewModel { get; set; }

        bool IsSwipeLocked { get; }

        /// <summary>False while the tabs are still being made; a spinner shows meanwhile.</summary>
        bool IsInitialized { get; }

        IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }
    }
}
