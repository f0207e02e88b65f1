/*
 * Maps a currency code to its icon drawable resource id, and returns EmptyIcon for names it does
 * not know. The static Convert is shared with CurrencyNameToIconVisibilityConverter, which
 * compares the result with EmptyIcon to decide whether the icon shows.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CurrencyNameToImageIdConverter : ValueConverter<string, int>
	{
		public static readonly CurrencyNameToImageIdConverter Instance = new CurrencyNameToImageIdConverter();
		/// <summary>
		/// The visibility converter hides the icon whenever Convert returns this value, so changing
		/// it changes which names count as unknown there.
		/// </summary>
		public const int EmptyIcon = 0;

		private CurrencyNameToImageIdConverter()
		{
		}

		protected override int TypedConvert(string currencyName, object parameter)
		{
			return Convert(currencyName);
		}

		public static int Convert(string currencyName)
		{
			// The string switch matches exact, case-sensitive codes: "usd" or " USD" miss every
			// case and return EmptyIcon, and a null name also reaches the default branch.
			switch (currencyName)
			{
				case "AUD":
				{
					return Resource.Drawable.AudIcon;
				}
				case "CAD":
				{
					return Resource.Drawable.CadIcon;
				}
				case "CHF":
				{
					return Resource.Drawable.ChfIcon;
				}
				// CNH is shown with the drawable named CnyIcon.
				case "CNH":
				{
					return Resource.Drawable.CnyIcon;
				}
				case "CZK":
				{
					return Resource.Drawable.CzkIcon;
				}
				case "DKK":
				{
					return Resource.Drawable.DkkIcon;
				}
				case "EUR":
				{
					return Resource.Drawable.EurIcon;
				}
				case "GBP":
				{
					return Resource.Drawable.GbpIcon;
				}
				case "HKD":
				{
					return Resource.Drawable.HkdIcon;
				}
				case "HUF":
				{
					return Resource.Drawable.HufIcon;
				}
				case "JPY":
				{
					return Resource.Drawable.JpyIcon;
				}
				// MXN maps to the drawable named MxIcon.
				case "MXN":
				{
					return Resource.Drawable.MxIcon;
				}
				case "NOK":
				{
					return Resource.Drawable.NokIcon;
				}
				case "NZD":
				{
					return Resource.Drawable.NzdIcon;
				}
				case "PLN":
				{
					return Resource.Drawable.PlnIcon;
				}
				case "RUB":
				{
					return Resource.Drawable.RubIcon;
				}
				case "SEK":
				{
					return Resource.Drawable.SekIcon;
				}
				case "SGD":
				{
					return Resource.Drawable.SgdIcon;
				}
				case "THB":
				{
					return Resource.Drawable.ThbIcon;
				}
				case "TRY":
				{
					return Resource.Drawable.TryIcon;
				}
				case "USD":
				{
					return Resource.Drawable.UsdIcon;
				}
				case "ZAR":
				{
					return Resource.Drawable.ZarIcon;
				}
				default:
				{
					return EmptyIcon;
				}
			}
		}
	}
}
