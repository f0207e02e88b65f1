namespace Mobile.ViewModels.Chart.Colors
{
    public enum Theme
    {
        Light,
        Dark,

        // The name the chart's tools panel uses for the light theme.
        Day = Light
    }
}
