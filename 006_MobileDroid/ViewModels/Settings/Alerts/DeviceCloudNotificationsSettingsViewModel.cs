using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Sound and vibration of the push notifications on this device, kept in the device's settings (as text, since
    /// the platform reads a missing flag as false and both start on).
    /// </summary>
    public class DeviceCloudNotificationsSettingsViewModel : ViewModelBase
    {
        private const string SoundKey = "Alerts.Device.Sound";
        private const string VibrationKey = "Alerts.Device.Vibration";

        private readonly IPlatformSpecificSettingsStorage _storage;

        public DeviceCloudNotificationsSettingsViewModel(IPlatformSpecificSettingsStorage storage, IDeviceNotificationsSettingsProvider provider)
        {
            _storage = storage;
            IsVisible = provider.IsSettingsAvailable;
        }

        /// <summary>Shown only where the system has no notification settings of its own.</summary>
        public bool IsVisible { get; }

        public bool IsSoundEnabled
        {
            get => Read(SoundKey);
            set => Save(SoundKey, value);
        }

        public bool IsVibrationEnabled
        {
            get => Read(VibrationKey);
            set => Save(VibrationKey, value);
        }

        private bool Read(string key)
        {
            return !bool.TryParse(_storage.GetString(key), out bool value) || value;
        }

        private void Save(string key, bool value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (Read(key) == value)
            {
                return;
            }

            _storage.SetString(key, value.ToString());
            RaisePropertyChanged(propertyName);
        }
    }
}
