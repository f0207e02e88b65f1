using System;
using System.Globalization;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Tells the user of each price alert the market reaches while the app runs: in the notification panel when the
    /// alert asks for a popup, and as a device notification while the user's price alerts are pushed.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FiredPriceAlertNotifier))]
    public sealed class FiredPriceAlertNotifier : IDisposable
    {
        private readonly ICIdPriceAlertsRepository _alerts;
        private readonly AlertNotifier _notifier;

        public FiredPriceAlertNotifier(ICIdPriceAlertsRepository alerts, AlertNotifier notifier)
        {
            _alerts = alerts;
            _notifier = notifier;
            _alerts.PriceAlertTriggered += OnPriceAlertTriggered;
        }

        public void Dispose()
        {
            _alerts.PriceAlertTriggered -= OnPriceAlertTriggered;
        }

        private void OnPriceAlertTriggered(IPriceAlert alert)
        {
            string caption = $"{alert.SymbolName} {(alert.QuoteType == QuoteType.Bid ? MobileStrings.Bid : MobileStrings.Ask)}"
                             + $" {(alert.ConditionType == ConditionType.GreaterOrEqual ? "≥" : "≤")} {alert.Price.ToString(CultureInfo.CurrentCulture)}";
            string description = string.IsNullOrEmpty(alert.AlertMessage) ? MobileStrings.ChartOption_PriceAlerts : alert.AlertMessage;
            _notifier.Notify(caption, description, PopupNotificationState.PriceAlert, EmailAlertType.PriceAlert, alert.ShowAlert);
        }
    }
}
