/*
 * Stores string, boolean and long settings in Android SharedPreferences. The preferences are
 * obtained from the provider on every call and disposed straight after. One lock object serializes
 * all reads and writes made through this instance. Writes use Commit, so they are persisted
 * synchronously before the method returns.
 */
using Android.Content;
using Common.Domain;
using Common.Domain.Connection;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.miriNex.Infrastructure.Persistence
{
    public class DroidPlatformSpecificSettingsStorage : IPlatformSpecificSettingsStorage
    {
        private readonly IDroidSharedPreferencesProvider _droidSharedPreferencesProvider;
        private readonly object _lock = new object();

        public DroidPlatformSpecificSettingsStorage(IDroidSharedPreferencesProvider droidSharedPreferencesProvider)
        {
            _droidSharedPreferencesProvider = droidSharedPreferencesProvider;
        }

        public string GetString(string key)
        {
            lock (_lock)
            using (var preferences = _droidSharedPreferencesProvider.GetSharedPreferences())
            {
                // A missing key reads as null. Null is also returned when the provider yields no
                // preferences.
                return preferences?.GetString(key, null);
            }
        }

        public void SetString(string key, string value)
        {
            lock (_lock)
            using (var preferences = _droidSharedPreferencesProvider.GetSharedPreferences())
            {
                preferences?.Edit()?.PutString(key, value)?.Commit();
            }
        }

        public bool? GetBoolean(string key)
        {
            lock (_lock)
            using (var preferences = _droidSharedPreferencesProvider.GetSharedPreferences())
            {
                // A missing key reads as false, not null. Null comes only from missing
                // preferences, so callers cannot tell a stored false from an absent key.
                return preferences?.GetBoolean(key, false) ;
            }
        }

        public void SetBoolean(string key, bool value)
        {
            lock (_lock)
            using (var preferences = _droidSharedPreferencesProvider.GetSharedPreferences())
            {
                preferences?.Edit()?.PutBoolean(key, value)?.Commit();
            }
        }

        public long? GetLong(string key)
        {
            lock (_lock)
            using (var preferences = _droidSharedPreferencesProvider.GetSharedPreferences())
            {
                // A missing key reads as 0, which cannot be told apart from a stored 0.
                return preferences?.GetLong(key, 0);
            }
        }

        public void SetLong(string key, long value)
        {
            lock (_lock)
            using (var preferences = _droidSharedPreferencesProvider.GetSharedPreferences())
            {
                preferences?.Edit()?.PutLong(key, value)?.Commit();
            }
        }
    }
}
