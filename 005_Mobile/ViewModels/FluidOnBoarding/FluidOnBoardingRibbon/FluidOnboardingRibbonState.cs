namespace Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon
{
    /// <summary>
    /// What an onboarding hint of the ribbon is about.
    /// </summary>
    public enum FluidOnboardingRibbonState
    {
        ServerTime,
        Settings,
        SpreadAndCommission,
        Margin,
        Leverage,
        TradingTime
    }
}
