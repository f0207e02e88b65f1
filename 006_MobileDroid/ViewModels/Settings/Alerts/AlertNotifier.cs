/*
 * Turns one alert into up to two outputs, both inside a single queued UI-thread callback. The
 * first is a panel entry unless showInPanel is false. The second is a device notification, sent
 * only when the email alert repository holds an alert of the given type whose SendPush is set. The
 * device notification carries a string map of title, body and the current sound and vibration
 * flags, and its link is the build's custom link scheme. Notify returns at once, without waiting
 * for the queued work.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.ViewModels.Notifications;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Tells the user of an alert on the UI thread: in the notification panel with its state, and as a device
    /// notification (with the device's sound and vibration settings, opening the app by the build's own link) while the
    /// user's alerts of its kind are pushed.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(AlertNotifier))]
    public sealed class AlertNotifier
    {
        private readonly NotificationPanelViewModel _panel;
        private readonly IPlatformNotificationService _deviceNotifications;
        private readonly ICIdEmailAlertRepository _emailAlerts;
        private readonly DeviceCloudNotificationsSettingsViewModel _deviceSettings;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly string _appLink;

        public AlertNotifier(NotificationPanelViewModel panel, IPlatformNotificationService deviceNotifications, ICIdEmailAlertRepository emailAlerts,
                             IPlatformSpecificSettingsStorage storage, IDeviceNotificationsSettingsProvider deviceProvider,
                             IUIThreadDispatcher uiThreadDispatcher, IBuildConfiguration buildConfiguration)
        {
            _panel = panel;
            _deviceNotifications = deviceNotifications;
            _emailAlerts = emailAlerts;
            // A private settings instance over the shared storage and provider. Only its
            // IsSoundEnabled and IsVibrationEnabled are read here.
            _deviceSettings = new DeviceCloudNotificationsSettingsViewModel(storage, deviceProvider);
            _uiThreadDispatcher = uiThreadDispatcher;
            _appLink = buildConfiguration.CustomLinkScheme + "://";
        }

        public void Notify(string caption, string description, PopupNotificationState state, EmailAlertType type, bool showInPanel = true)
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (showInPanel)
                {
                    _panel.Show(new NotificationViewModel(caption, description), state);
                }

                // An alert type the repository does not hold, or one with push off, gives no
                // device notification, even when the panel entry is shown.
                if (_emailAlerts.TryGetEmailAlert(type, out ICIdEmailAlert alert) && alert.SendPush)
                {
                    // The flags are sent as bool.ToString text, True or False.
                    _deviceNotifications.Show(new PushNotification(new PushData(new Dictionary<string, string>
                    {
                        { "title", caption },
                        { "body", description },
                        { "sound", _deviceSettings.IsSoundEnabled.ToString() },
                        { "vibrate", _deviceSettings.IsVibrationEnabled.ToString() }
                    }), _appLink));
                }
            });
        }
    }
}
