using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Sound and vibration of the push notifications on this device, kept in the device's settings.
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
            get => _storage.GetBoolean(SoundKey) ?? true;
            set => Save(SoundKey, value);
        }

        public bool IsVibrationEnabled
        {
            get => _storage.GetBoolean(VibrationKey) ?? true;
            set => Save(VibrationKey, value);
        }

        private void Save(string key, bool value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (_storage.GetBoolean(key) == value)
            {
                return;
            }

            _storage.SetBoolean(key, value);
            RaisePropertyChanged(propertyName);
        }
    }
}
