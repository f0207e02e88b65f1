namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News;

using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;

/// <summary>
/// Flag pictures by two-letter country code (the drawables named ic_flag_ and the code); the
/// euro area ("EU" or "EMU") has a flag of its own. Unknown codes give null.
/// </summary>
public static class CountryFlags
{
    private const string FlagPrefix = "ic_flag_";
    private static readonly ConcurrentDictionary<string, int?> _flagIds = new ConcurrentDictionary<string, int?>();

    public static int? GetImageResourceIdByCountryCode(string countryCode)
    {
        var code = countryCode.Trim().ToLowerInvariant();
        if (code == "eu")
        {
            code = "emu";
        }

        return _flagIds.GetOrAdd(code, FindFlagId);
    }

    /// <summary>
    /// A culture name gives its region's flag: "en-GB" the British, a neutral "de" the flag of
    /// the language's main region.
    /// </summary>
    public static int? GetImageResourceIdByCultureInfoName(string cultureInfoName)
    {
        try
        {
            var culture = CultureInfo.CreateSpecificCulture(cultureInfoName);
            return GetImageResourceIdByCountryCode(new RegionInfo(culture.Name).TwoLetterISORegionName);
        }
        catch (ArgumentException)
        {
            return null;
        }
    }

    private static int? FindFlagId(string code)
    {
        var field = typeof(Resource.Drawable).GetField(FlagPrefix + code, BindingFlags.Public | BindingFlags.Static);
        return field == null ? null : (int?)(int)field.GetValue(null);
    }
}
