using System;
using System.Collections.Generic;
using System.Globalization;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Notifications;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Tells the user of each price alert the market reaches while the app runs: in the notification panel when the
    /// alert asks for a popup, and as a device notification (with the device's sound and vibration settings) while the
    /// account's price alerts are pushed.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FiredPriceAlertNotifier))]
    public sealed class FiredPriceAlertNotifier : IDisposable
    {
        private readonly ICIdPriceAlertsRepository _alerts;
        private readonly NotificationPanelViewModel _panel;
        private readonly IPlatformNotificationService _deviceNotifications;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly DeviceCloudNotificationsSettingsViewModel _deviceSettings;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly string _appLink;

        public FiredPriceAlertNotifier(ICIdPriceAlertsRepository alerts, NotificationPanelViewModel panel,
                                       IPlatformNotificationService deviceNotifications, ICurrentLinkedAccountProvider accountProvider,
                                       IPlatformSpecificSettingsStorage storage, IDeviceNotificationsSettingsProvider deviceProvider,
                                       IUIThreadDispatcher uiThreadDispatcher, IBuildConfiguration buildConfiguration)
        {
            _alerts = alerts;
            _panel = panel;
            _deviceNotifications = deviceNotifications;
            _accountProvider = accountProvider;
            _storage = storage;
            _deviceSettings = new DeviceCloudNotificationsSettingsViewModel(storage, deviceProvider);
            _uiThreadDispatcher = uiThreadDispatcher;
            _appLink = buildConfiguration.CustomLinkScheme + "://";
            _alerts.PriceAlertTriggered += OnPriceAlertTriggered;
        }

        public void Dispose()
        {
            _alerts.PriceAlertTriggered -= OnPriceAlertTriggered;
        }

        private void OnPriceAlertTriggered(IPriceAlert alert)
        {
            _uiThreadDispatcher.ExecuteAsync(() => Notify(alert));
        }

        private void Notify(IPriceAlert alert)
        {
            string caption = $"{alert.SymbolName} {(alert.QuoteType == QuoteType.Bid ? MobileStrings.Bid : MobileStrings.Ask)}"
                             + $" {(alert.ConditionType == ConditionType.GreaterOrEqual ? "≥" : "≤")} {alert.Price.ToString(CultureInfo.CurrentCulture)}";
            string description = string.IsNullOrEmpty(alert.AlertMessage) ? MobileStrings.ChartOption_PriceAlerts : alert.AlertMessage;
            if (alert.ShowAlert)
            {
                _panel.Show(new NotificationViewModel(caption, description), PopupNotificationState.PriceAlert);
            }

            // Without a trading account the settings are those the alerts settings show for none (id 0).
            long accountId = _accountProvider.CurrentLinkedAccount.Value?.CtidTraderAccountId ?? 0;
            if (TradeAccountNotificationsSettingsViewModel.IsPushEnabled(_storage, accountId, EmailAlertType.PriceAlert))
            {
                _deviceNotifications.Show(new PushNotification(new PushData(new Dictionary<string, string>
                {
                    { "title", caption },
                    { "body", description },
                    { "sound", _deviceSettings.IsSoundEnabled.ToString() },
                    { "vibrate", _deviceSettings.IsVibrationEnabled.ToString() }
                }), _appLink));
            }
        }
    }
}
