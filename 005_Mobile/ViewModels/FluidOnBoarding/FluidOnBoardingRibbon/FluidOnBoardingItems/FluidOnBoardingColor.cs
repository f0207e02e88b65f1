namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    /// <summary>
    /// The ribbon's colour for a hint without a colour of its own.
    /// </summary>
    public enum FluidOnBoardingColor
    {
        Green,
        Red
    }
}
