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
    public class CurrentCultureService : ICurrentCultureService, ICurrentCultureSwitchService
    {
        public const string AppCultureNameKey = "AppCultureName";

        public CurrentCultureService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            string savedName = settingsStorage.GetString(AppCultureNameKey);
            // The views read the UI culture of any thread (e.g. its decimal separator), so the phone's is applied too.
            Apply(string.IsNullOrEmpty(savedName) ? CultureInfo.CurrentUICulture : CultureInfo.GetCultureInfo(savedName));
        }

        public event Action CurrentCultureChanged;

        public string GetCurrentCultureName()
        {
            return (MobileStrings.Culture ?? CultureInfo.CurrentUICulture).Name;
        }

        public void SwitchTo(string cultureName)
        {
            if (cultureName == GetCurrentCultureName())
            {
                return;
            }

            Apply(CultureInfo.GetCultureInfo(cultureName));
            CurrentCultureChanged?.Invoke();
        }

        private static void Apply(CultureInfo culture)
        {
            CultureInfo.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            MobileStrings.Culture = culture;
        }
    }
}
