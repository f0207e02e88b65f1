using System;
using System.Globalization;
using Common.Domain.Localization;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Localization
{
    /// <summary>
    /// The app language: the one saved in the platform settings, else the phone's; the app's
    /// texts are read in it.
    /// </summary>
    public class CurrentCultureService : ICurrentCultureService
    {
        public const string AppCultureNameKey = "AppCultureName";

        public CurrentCultureService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            string savedName = settingsStorage.GetString(AppCultureNameKey);
            if (!string.IsNullOrEmpty(savedName))
            {
                CultureInfo culture = CultureInfo.GetCultureInfo(savedName);
                CultureInfo.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
                MobileStrings.Culture = culture;
            }
        }

        public event Action CurrentCultureChanged;

        public string GetCurrentCultureName()
        {
            return (MobileStrings.Culture ?? CultureInfo.CurrentUICulture).Name;
        }
    }
}
