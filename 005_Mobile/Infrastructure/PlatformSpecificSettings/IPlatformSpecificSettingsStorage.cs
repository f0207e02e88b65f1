namespace Mobile.Infrastructure.PlatformSpecificSettings
{
    /// <summary>
    /// Small values kept by the platform between runs; getters return null for missing keys.
    /// </summary>
    public interface IPlatformSpecificSettingsStorage
    {
        string GetString(string key);

        void SetString(string key, string value);

        bool? GetBoolean(string key);

        void SetBoolean(string key, bool value);

        long? GetLong(string key);

        void SetLong(string key, long value);
    }
}
