/*
 * Picks the ROI background drawable from a percentage. Zero or more gives the positive drawable. A
 * negative value gives the negative one, and so does null, because a lifted comparison with null
 * is false.
 */
using MvvmCross.Platform.Converters;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class RoiValueInPercentToBackgroundDrawableConverter : ValueConverter<decimal?, int>
	{
		public static readonly RoiValueInPercentToBackgroundDrawableConverter Instance = new RoiValueInPercentToBackgroundDrawableConverter();

		private RoiValueInPercentToBackgroundDrawableConverter()
		{
		}

		protected override int TypedConvert(decimal? value, object? parameter)
		{
			return value >= 0
				? Resource.Drawable.roi_positive_roi
				: Resource.Drawable.roi_negative_roi;
		}
	}
}
