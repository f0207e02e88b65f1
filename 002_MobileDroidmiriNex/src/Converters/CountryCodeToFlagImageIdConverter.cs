/*
 * Maps a country code to a flag drawable resource id through CountryFlags, and passes null through
 * as null.
 */
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class CountryCodeToFlagImageIdConverter : ValueConverter<string, int?>
	{
		public static readonly CountryCodeToFlagImageIdConverter Instance = new CountryCodeToFlagImageIdConverter();

		private CountryCodeToFlagImageIdConverter()
		{
		}

		protected override int? TypedConvert(string value, object parameter)
		{
			return Convert(value);
		}

		/// <summary>
		/// Public and static, so code outside a binding can reuse the same lookup; null returns
		/// null without calling CountryFlags.
		/// </summary>
		public static int? Convert(string countryCode)
		{
			return countryCode == null ? (int?)null : CountryFlags.GetImageResourceIdByCountryCode(countryCode);
		}
	}
}
