namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IDeviceNotificationsSettingsProvider
    {
        /// <summary>Whether the app shows its own notification settings (the system has none per channel).</summary>
        bool IsSettingsAvailable { get; }
    }
}
