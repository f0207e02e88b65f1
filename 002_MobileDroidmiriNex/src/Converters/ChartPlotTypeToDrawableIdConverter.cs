/*
 * Maps a chart plot type to the drawable resource id of its app bar icon. The bound parameter is
 * ignored, and the work is done in a static helper with a single exit point.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Common.Domain.Chart;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ChartPlotTypeToDrawableIdConverter : ValueConverter<ChartPlotType, int>
	{
		public static readonly ChartPlotTypeToDrawableIdConverter Instance = new ChartPlotTypeToDrawableIdConverter();

		private ChartPlotTypeToDrawableIdConverter()
		{

		}

		/// <inheritdoc />
		protected override int TypedConvert(ChartPlotType value, object __)
		{
			// Delegates to the static helper, so the mapping does not depend on any instance
			// state.
			return Convert(value);
		}

		private static int Convert(ChartPlotType value)
		{
			// Each case assigns the id exactly once. For example, OhlcChart yields ic_appbar_ohlc.
			int drawableId;
			switch (value)
			{
				case ChartPlotType.Bars:
					drawableId = Resource.Drawable.ic_appbar_bars;
					break;
				case ChartPlotType.CandleSticks:
					drawableId = Resource.Drawable.ic_appbar_candles;
					break;
				case ChartPlotType.Line:
					drawableId = Resource.Drawable.ic_appbar_line;
					break;
				case ChartPlotType.OhlcChart:
					drawableId = Resource.Drawable.ic_appbar_ohlc;
					break;
				case ChartPlotType.StepLineChart:
					drawableId = Resource.Drawable.ic_appbar_stepline;
					break;
				// Unknown plot types fall back to the candle icon, the same icon as CandleSticks.
				default:
					drawableId = Resource.Drawable.ic_appbar_candles;
					break;
			}

			return drawableId;
		}
	}
}
