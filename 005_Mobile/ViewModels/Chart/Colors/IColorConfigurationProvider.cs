/*
 * Picks the chart colour configuration that goes with a theme.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public interface IColorConfigurationProvider
    {
        IChartColorConfiguration GetConfiguration(Theme theme);
    }
}
