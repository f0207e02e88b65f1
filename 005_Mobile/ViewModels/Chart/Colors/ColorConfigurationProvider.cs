/*
 * Maps a theme to one of the two shared palettes: Dark for the dark theme and Light for any other
 * value.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(typeof(IColorConfigurationProvider))]
    public sealed class ColorConfigurationProvider : IColorConfigurationProvider
    {
        public IChartColorConfiguration GetConfiguration(Theme theme)
        {
            return theme == Theme.Dark ? ChartColorConfiguration.Dark : ChartColorConfiguration.Light;
        }
    }
}
