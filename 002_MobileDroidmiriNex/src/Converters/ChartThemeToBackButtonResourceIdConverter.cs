/*
 * Picks the chart back button image for a theme. Light gets chart_back_button_image, and every
 * other theme value gets the black image. The parameter is ignored.
 */
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Converters;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ChartThemeToBackButtonResourceIdConverter : ValueConverter<Theme, int>
	{
		public static readonly ChartThemeToBackButtonResourceIdConverter Instance = new ChartThemeToBackButtonResourceIdConverter();

		private ChartThemeToBackButtonResourceIdConverter()
		{
		}

		protected override int TypedConvert(Theme value, object? parameter)
		{
			return value == Theme.Light ? Resource.Drawable.chart_back_button_image : Resource.Drawable.chart_back_button_black_image;
		}
	}
}
