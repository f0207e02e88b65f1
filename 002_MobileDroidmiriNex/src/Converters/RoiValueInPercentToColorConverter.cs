/*
 * Colors an ROI percentage: values of zero or above use the buy-side color, and negative values
 * use the sell-side color.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class RoiValueInPercentToColorConverter : ValueConverter<decimal?, Color>
	{
		public static readonly RoiValueInPercentToColorConverter Instance = new RoiValueInPercentToColorConverter();

		private RoiValueInPercentToColorConverter()
		{
		}

		protected override Color TypedConvert(decimal? value, object? parameter)
		{
			// For a null value the lifted comparison is false, so null gets the sell-side color.
			// For example, 0 gives the buy-side color.
			return value >= 0 
				? ColorExtensions.ColorFromResourceId(Resource.Color.buy_or_sell_button_buy_side) 
				: ColorExtensions.ColorFromResourceId(Resource.Color.buy_or_sell_button_order_sell_side);
		}
	}
}
