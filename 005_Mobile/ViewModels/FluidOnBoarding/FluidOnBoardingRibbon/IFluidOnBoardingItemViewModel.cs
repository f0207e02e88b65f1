using System.ComponentModel;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon.FluidOnBoardingItems;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon
{
    /// <summary>
    /// One hint of the onboarding ribbon over a tabbed screen.
    /// </summary>
    public interface IFluidOnBoardingItemViewModel : INotifyPropertyChanged
    {
        FluidOnboardingRibbonState State { get; }

        string Title { get; }

        /// <summary>A colour such as "#FF8800", or null for <see cref="Color"/>.</summary>
        string CustomColor { get; }

        FluidOnBoardingColor? Color { get; }

        bool IsCloseButtonVisible { get; }

        bool IsNavigationArrowVisible { get; }

        /// <summary>Opens what the hint is about.</summary>
        IMobileCommand TryToExecuteOnBoardingCommand { get; }

        IMobileCommand HideOnBoardingCommand { get; }
    }
}
