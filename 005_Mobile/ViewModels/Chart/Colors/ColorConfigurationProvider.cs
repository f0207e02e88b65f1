namespace Mobile.ViewModels.Chart.Colors
{
    public sealed class ColorConfigurationProvider : IColorConfigurationProvider
    {
        public IChartColorConfiguration GetConfiguration(Theme theme)
        {
            return theme == Theme.Dark ? ChartColorConfiguration.Dark : ChartColorConfiguration.Light;
        }
    }
}
