using System.Globalization;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class SaveCurrentCultureToDroidSharedPreferencesMonitor : ISaveCurrentCultureToDroidSharedPreferencesMonitor
    {
        public SaveCurrentCultureToDroidSharedPreferencesMonitor(IPlatformSpecificSettingsStorage settingsStorage)
        {
            settingsStorage.SetString(CultureSettingsKeys.AppCultureName, CultureInfo.CurrentUICulture.Name);
        }
    }
}
