/*
 * Picks the drawable resource id for the tools panel separator background from the chart theme.
 */
using Android.Util;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ChartThemeToToolsPanelSeparatorBackgroundConverter : ValueConverter<Theme, int>
	{
		public static readonly ChartThemeToToolsPanelSeparatorBackgroundConverter Instance = new ChartThemeToToolsPanelSeparatorBackgroundConverter();

		private ChartThemeToToolsPanelSeparatorBackgroundConverter()
		{
		}

		protected override int TypedConvert(Theme value, object parameter)
		{
			// Only Theme.Day gets the day rectangle; every other Theme value, including any added
			// later, falls to the night one.
			return value == Theme.Day ? Resource.Drawable.RectangleDay : Resource.Drawable.RectangleNight;
		}
	}
}
