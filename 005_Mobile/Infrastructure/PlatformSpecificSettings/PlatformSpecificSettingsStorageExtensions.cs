using System.Globalization;

namespace Mobile.Infrastructure.PlatformSpecificSettings
{
    /// <summary>
    /// Flags and numbers kept as text, so a missing one reads as null (the storage answers false and 0 for a missing
    /// flag or number) and takes its default.
    /// </summary>
    public static class PlatformSpecificSettingsStorageExtensions
    {
        public static bool ReadBoolean(this IPlatformSpecificSettingsStorage storage, string key, bool defaultValue)
        {
            return bool.TryParse(storage.GetString(key), out bool value) ? value : defaultValue;
        }

        public static void WriteBoolean(this IPlatformSpecificSettingsStorage storage, string key, bool value)
        {
            storage.SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static long ReadLong(this IPlatformSpecificSettingsStorage storage, string key, long defaultValue)
        {
            return long.TryParse(storage.GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : defaultValue;
        }

        public static void WriteLong(this IPlatformSpecificSettingsStorage storage, string key, long value)
        {
            storage.SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
