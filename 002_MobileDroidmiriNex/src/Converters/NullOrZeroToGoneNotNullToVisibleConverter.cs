/*
 * Hides a view when the bound value is null or a decimal zero, and shows it otherwise.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullOrZeroToGoneNotNullToVisibleConverter : ValueConverter<object, ViewStates>
	{
		public static readonly NullOrZeroToGoneNotNullToVisibleConverter Instance = new NullOrZeroToGoneNotNullToVisibleConverter();

		private NullOrZeroToGoneNotNullToVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(object value, object? parameter)
		{
			// The null test runs first, so the unboxing cast to decimal is never attempted on
			// null.
			if (value == null || (decimal)value == decimal.Zero)
			{
				return ViewStates.Gone;
			}

			return ViewStates.Visible;
		}
	}
}
