/*
 * Maps a culture info name to a flag drawable id through the CountryFlags culture-name lookup;
 * null stays null.
 */
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class CultureInfoNameToFlagImageIdConverter : ValueConverter<string, int?>
{
	public static readonly CultureInfoNameToFlagImageIdConverter Instance = new CultureInfoNameToFlagImageIdConverter();

	private CultureInfoNameToFlagImageIdConverter()
	{
	}

	protected override int? TypedConvert(string value, object parameter)
	{
		return Convert(value);
	}
		
	/// <summary>
	/// Although its parameter is named countryCode, it receives the culture info name given to the
	/// converter and passes it on unchanged.
	/// </summary>
	private static int? Convert(string countryCode)
	{
		return countryCode == null ? (int?)null : CountryFlags.GetImageResourceIdByCultureInfoName(countryCode);
	}
}
