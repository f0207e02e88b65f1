namespace Mobile.Infrastructure.PlatformSpecificSettings
{
    /// <summary>
    /// Small values kept by the platform between runs. A missing string reads as null; Android reads a missing flag as
    /// false and a missing number as 0.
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
