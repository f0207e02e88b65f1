using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	/// Converts a value to a color (green/red/gray). 
	/// Converter parameter can be used to change the alpha (transparency). Default transparency: full visible.
	/// </summary>
	public sealed class DecimalToColorConverter : ValueConverter<decimal?, Color>
	{
		public static readonly DecimalToColorConverter Instance = new DecimalToColorConverter();

		private DecimalToColorConverter()
		{
		}

		/// <summary>
		/// Possible Values: byte value
		/// </summary>
		protected override Color TypedConvert(decimal? value, object? parameter)
		{
			// A null value is neither above nor below zero, so it gets the neutral gray, the same
			// as zero.
			if (value > 0)
			{
				return GetColor(Resource.Color.buy_or_sell_button_buy_side, parameter);
			}

			if (value < 0)
			{
				return GetColor(Resource.Color.buy_or_sell_button_order_sell_side, parameter);
			}

			return GetColor(Resource.Color.chart_text_color_light, parameter);
		}

		private static Color GetColor(int colorResourceId, object? parameter)
		{
			Color color = ColorExtensions.ColorFromResourceId(colorResourceId);

			// Only a boxed int changes alpha. Other parameter types are ignored. Values outside 0
			// to 255 throw OverflowException.
			if (parameter is int alpha)
			{
				color.A = checked((byte)alpha);
			}

			return color;
		}
	}
}
