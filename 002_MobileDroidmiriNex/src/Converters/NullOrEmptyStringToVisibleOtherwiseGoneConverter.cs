/*
 * Shows a view while the bound string is null or empty, and hides it with Gone as soon as it has
 * any text.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullOrEmptyStringToVisibleOtherwiseGoneConverter : ValueConverter<string, ViewStates>
	{
		public static readonly NullOrEmptyStringToVisibleOtherwiseGoneConverter Instance = new NullOrEmptyStringToVisibleOtherwiseGoneConverter();

		private NullOrEmptyStringToVisibleOtherwiseGoneConverter()
		{
		}

		protected override ViewStates TypedConvert(string value, object parameter)
		{
			// A single space counts as text, so " " gives Gone.
			return string.IsNullOrEmpty(value) ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
