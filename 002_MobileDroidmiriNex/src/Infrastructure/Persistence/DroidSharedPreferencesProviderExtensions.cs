/*
 * Gives the settings store one fixed file name, so every caller of this extension reads and writes
 * the same private preferences.
 */
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.Persistence
{
    public static class DroidSharedPreferencesProviderExtensions
    {
        private const string SettingsFileName = "PlatformSpecificSettings";

        /// <summary>The app's private settings file.</summary>
        public static ISharedPreferences GetSharedPreferences(this IDroidSharedPreferencesProvider provider)
        {
            return provider.GetSharedPreferences(SettingsFileName, FileCreationMode.Private);
        }
    }
}
