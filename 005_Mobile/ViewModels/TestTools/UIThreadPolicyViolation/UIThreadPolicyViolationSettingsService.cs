/*
 * Keeps the UI-thread policy switch in platform settings and announces each real change through
 * Changed.
 */
using System;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    public class UIThreadPolicyViolationSettingsService : IUIThreadPolicyViolationSettingsService
    {
        private const string IsEnabledKey = "UIThreadPolicyViolationEnabled";

        private readonly IPlatformSpecificSettingsStorage _settingsStorage;

        public UIThreadPolicyViolationSettingsService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            _settingsStorage = settingsStorage;
        }

        public event Action Changed;

        public bool IsEnabled
        {
            // A value that was never stored reads as false.
            get => _settingsStorage.GetBoolean(IsEnabledKey) ?? false;
            set
            {
                // Compares with the stored state, so Changed fires only on a real change. Setting
                // false when nothing is stored writes nothing.
                if (IsEnabled == value)
                {
                    return;
                }

                _settingsStorage.SetBoolean(IsEnabledKey, value);
                // Raised after the write, so handlers that read IsEnabled see the new value.
                Changed?.Invoke();
            }
        }
    }
}
