/*
 * Turns a boolean into the buy-side color when true and the sell-side color when false, resolving
 * the color resource through the application context. The parameter is ignored.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BoolToPositiveOrNegativeColorConverter : ValueConverter<bool, Color>
	{
		public static readonly BoolToPositiveOrNegativeColorConverter Instance = new BoolToPositiveOrNegativeColorConverter();

		private BoolToPositiveOrNegativeColorConverter()
		{
		}

		protected override Color TypedConvert(bool value, object? _)
		{
			var colorResourceId = value ? Resource.Color.buy_or_sell_button_buy_side : Resource.Color.buy_or_sell_button_order_sell_side;

			Color color = ColorExtensions.ColorFromResourceId(colorResourceId);

			return color;
		}
	}
}
