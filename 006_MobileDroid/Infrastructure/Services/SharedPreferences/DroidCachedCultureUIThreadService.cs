/*
 * The saved culture name is read from platform settings only in the constructor, and the phone
 * culture is taken from CurrentUICulture when the instance is built, so every property answers
 * from these two cached values.
 */
using System.Globalization;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// Reads the saved app culture once and compares it with the phone's culture at start.
    /// </summary>
    public class DroidCachedCultureUIThreadService : IDroidCachedCultureUIThreadService
    {
        private readonly CultureInfo _appCulture;
        private readonly CultureInfo _phoneCulture = CultureInfo.CurrentUICulture;

        public DroidCachedCultureUIThreadService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            string cultureName = settingsStorage.GetString(CurrentCultureService.AppCultureNameKey);
            // An unset or empty name leaves the app culture null, so HasValue is false; an unknown
            // name makes GetCultureInfo throw here.
            _appCulture = string.IsNullOrEmpty(cultureName) ? null : CultureInfo.GetCultureInfo(cultureName);
        }

        public bool HasValue => _appCulture != null;

        public string LanguageCode => _appCulture?.TwoLetterISOLanguageName;

        public bool IsPhoneCultureDiffersFromAppCulture => HasValue && _appCulture.Name != _phoneCulture.Name;

        public bool IsRightToLeftLayout => (_appCulture ?? _phoneCulture).TextInfo.IsRightToLeft;
    }
}
