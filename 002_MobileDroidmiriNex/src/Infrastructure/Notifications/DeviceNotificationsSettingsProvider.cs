/*
 * Reports in-app notification settings as available only on Android versions below 8.0 (Oreo, API
 * 26).
 */
using Mobile.Droid.ViewModels.Settings.Alerts;

namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
    public class DeviceNotificationsSettingsProvider : IDeviceNotificationsSettingsProvider
    {
        public bool IsSettingsAvailable => global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.O;
    }
}
