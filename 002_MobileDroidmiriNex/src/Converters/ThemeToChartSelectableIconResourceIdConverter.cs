/*
 * Chooses the colour resource id for selectable chart icons from the current theme.
 */
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ThemeToChartSelectableIconResourceIdConverter : ValueConverter<Theme, int>
    {
        public static readonly ThemeToChartSelectableIconResourceIdConverter Instance = new ThemeToChartSelectableIconResourceIdConverter();

        private ThemeToChartSelectableIconResourceIdConverter()
        {
        }

        protected override int TypedConvert(Theme value, object d)
        {
            // Dark gives the dark colour, and any other theme value falls back to the light one;
            // the parameter is ignored.
            return value == Theme.Dark
                ? Resource.Color.chart_selectable_icon_for_dark_theme
                : Resource.Color.chart_selectable_icon_for_light_theme;
        }
    }
}
