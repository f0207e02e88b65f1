/*
 * Chooses the drawable behind selectable items on the chart tools panel from the current theme.
 */
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter : ValueConverter<Theme, int>
    {
        public static readonly ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter Instance = new ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter();

        private ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter()
        {
        }

        protected override int TypedConvert(Theme value, object d)
        {
            // Only Dark picks the dark drawable; every other theme value, not just light, gets the
            // light drawable. The parameter is unused.
            return value == Theme.Dark
                ? Resource.Drawable.chart_selectable_background_on_tools_panel_for_dark_theme
                : Resource.Drawable.chart_selectable_background_on_tools_panel_for_light_theme;
        }
    }
}
