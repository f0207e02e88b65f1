/*
 * Turns domain line parameters into the chart view's line parameters: the color becomes an Android
 * color, the width goes from device-independent units to pixels, and the dash is scaled.
 */
using Common.Domain.Chart;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Extensions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class LineParametersConverter : ValueConverter<LineParameters, Views.Chart.Drawings.LineParameters>
	{
		/// <summary>
		/// Factor applied to the domain dash value, so a dash of 3 becomes 12.
		/// </summary>
		private const int DashSizeCorrection = 4;

		public static readonly LineParametersConverter Instance = new();

		private LineParametersConverter()
		{
		}

		protected override Views.Chart.Drawings.LineParameters TypedConvert(LineParameters value, object parameter)
		{
			return Convert(value);
		}

		public Views.Chart.Drawings.LineParameters Convert(LineParameters value)
		{
			float convertedLineWidthInPixels = value.WidthInDiu.ToPixels().ToFloat();

			// checked makes the multiplication throw OverflowException if an integral product
			// overflows, rather than letting it wrap to a wrong dash size.
			return new Views.Chart.Drawings.LineParameters(value.Color.ToAndroidColor(), convertedLineWidthInPixels, checked(value.Dash * DashSizeCorrection));
		}
	}
}
