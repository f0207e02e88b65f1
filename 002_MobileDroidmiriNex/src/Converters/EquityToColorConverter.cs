/*
 * Picks a color resource id, not a resolved Color, from the sign of a nullable equity.
 */
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class EquityToColorConverter : ValueConverter<decimal?, int>
	{
		public static readonly EquityToColorConverter Instance = new EquityToColorConverter();

		private EquityToColorConverter()
		{
		}

		protected override int TypedConvert(decimal? value, object parameter)
		{
			// Null gives neutral; zero and positive values give ask and negatives give bid, so 0
			// is ask and -0.01 is bid.
			if (value == null)
			{
				return Resource.Color.neutral;
			}

			return value >= 0 ? Resource.Color.ask : Resource.Color.bid;
		}
	}
}
