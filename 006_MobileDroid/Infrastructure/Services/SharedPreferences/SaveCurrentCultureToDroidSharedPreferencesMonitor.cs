using Common.Domain.Localization;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// Saves the app language now and on every change, so the next start can wrap the activity's
    /// context in it before the main container exists.
    /// </summary>
    public class SaveCurrentCultureToDroidSharedPreferencesMonitor : ISaveCurrentCultureToDroidSharedPreferencesMonitor
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IPlatformSpecificSettingsStorage _settingsStorage;

        public SaveCurrentCultureToDroidSharedPreferencesMonitor(ICurrentCultureService currentCultureService,
                                                                IPlatformSpecificSettingsStorage settingsStorage)
        {
            _currentCultureService = currentCultureService;
            _settingsStorage = settingsStorage;
            _currentCultureService.CurrentCultureChanged += Save;
            Save();
        }

        private void Save()
        {
            _settingsStorage.SetString(CurrentCultureService.AppCultureNameKey, _currentCultureService.GetCurrentCultureName());
        }
    }
}
