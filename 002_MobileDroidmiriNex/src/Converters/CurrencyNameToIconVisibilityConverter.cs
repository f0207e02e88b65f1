/*
 * Shows a currency icon view only when CurrencyNameToImageIdConverter has a drawable for the name.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CurrencyNameToIconVisibilityConverter : ValueConverter<string, ViewStates>
	{
		public static readonly CurrencyNameToIconVisibilityConverter Instance = new CurrencyNameToIconVisibilityConverter();

		private CurrencyNameToIconVisibilityConverter()
		{
		}

		protected override ViewStates TypedConvert(string currencyName, object parameter)
		{
			// Any name that maps to EmptyIcon, such as null or an unlisted code, gives Gone; "EUR"
			// gives Visible.
			return CurrencyNameToImageIdConverter.Convert(currencyName) != CurrencyNameToImageIdConverter.EmptyIcon ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
