using System.ComponentModel;

namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon
{
    /// <summary>
    /// The onboarding ribbon: the hint shown now, if any.
    /// </summary>
    public interface IFluidOnBoardingRibbonViewModel : INotifyPropertyChanged
    {
        bool IsRibbonVisible { get; }

        /// <summary>Null while there is no hint to show.</summary>
        IFluidOnBoardingItemViewModel CurrentViewModel { get; }
    }
}
