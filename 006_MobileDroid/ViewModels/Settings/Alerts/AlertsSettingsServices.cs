/*
 * Bundles the repositories, failure reporters, margin call level source, monitor and UI dispatcher
 * that each account's alerts view model needs, so that view model takes one argument instead of
 * seven. Because it is a single instance, all accounts' alert view models share the same
 * repositories and subscribe to the same events.
 */
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// What the alerts of a trading account are read from and written through.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(AlertsSettingsServices))]
    public sealed class AlertsSettingsServices
    {
        /// <summary>
        /// Every dependency is stored exactly as given.
        /// </summary>
        public AlertsSettingsServices(ICIdEmailAlertRepository emailAlerts, IEmailAlertNotificationService emailAlertNotifications,
                                      ICIdMarginCallRepository marginCalls, IMarginCallNotificationService marginCallNotifications,
                                      IMarginCallAlertLevelsProvider marginCallLevels, MarginCallMonitor marginCallMonitor,
                                      IUIThreadDispatcher uiThreadDispatcher)
        {
            EmailAlerts = emailAlerts;
            EmailAlertNotifications = emailAlertNotifications;
            MarginCalls = marginCalls;
            MarginCallNotifications = marginCallNotifications;
            MarginCallLevels = marginCallLevels;
            MarginCallMonitor = marginCallMonitor;
            UIThreadDispatcher = uiThreadDispatcher;
        }

        public ICIdEmailAlertRepository EmailAlerts { get; }

        public IEmailAlertNotificationService EmailAlertNotifications { get; }

        public ICIdMarginCallRepository MarginCalls { get; }

        public IMarginCallNotificationService MarginCallNotifications { get; }

        public IMarginCallAlertLevelsProvider MarginCallLevels { get; }

        /// <summary>Each account's margin call thresholds, the server's or the default ones.</summary>
        public MarginCallMonitor MarginCallMonitor { get; }

        /// <summary>
        /// Used by the account view models to queue their refreshes onto the UI thread after
        /// repository events or failed writes.
        /// </summary>
        public IUIThreadDispatcher UIThreadDispatcher { get; }
    }
}
