/*
 * Maps a bound bool to a view alpha: true gives a float read once from a dimension resource, and
 * false gives 1, which is fully opaque.
 */
using Android.App;
using Android.Util;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BoolToTwoThirdsTransparentConverter : ValueConverter<bool, float>
	{
		public static readonly BoolToTwoThirdsTransparentConverter Instance = new BoolToTwoThirdsTransparentConverter();
		private readonly float _twoThirdsTransparentAlpha;

		private BoolToTwoThirdsTransparentConverter()
		{
			var val = new TypedValue();
			// Runs once, when the static Instance is built; if Resources is null the lookup is
			// skipped and the field keeps whatever the new TypedValue holds.
			Application.Context.Resources?.GetValue(Resource.Dimension.seventyPercentAlpha, val, true);
			_twoThirdsTransparentAlpha = val.Float;
		}

		protected override float TypedConvert(bool value, object parameter)
		{
			return value ? _twoThirdsTransparentAlpha : 1;
		}
	}
}
