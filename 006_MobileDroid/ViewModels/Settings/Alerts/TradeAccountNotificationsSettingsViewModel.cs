/*
 * Builds one account's rows in a fixed order: six push-and-email alerts, then the statements
 * switch, plus one margin call row per allowed index. Each server-backed row is registered in
 * _switches by alert type. A user change to a row sends the new state to a repository, hands the
 * promise to the failure reporter and, on failure, queues a Refresh. Repository change and update
 * events also queue a Refresh on the UI thread. Refresh writes the server's values into the rows
 * while _isRefreshing is set, and the row handlers check that flag so those writes are never sent
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// The alerts of one trading account: trading, funds and price alerts and the margin call thresholds, read from
    /// the user's alert settings on the server and written back there as the user changes them (a change the server
    /// does not take is reported and undone); e-mail statements are kept in the device's settings under the account's
    /// id (as text, since the platform reads a missing flag as false).
    /// </summary>
    public class TradeAccountNotificationsSettingsViewModel : IDisposable
    {
        /// <summary>
        /// The levels offered for every margin call row. A server level that is not one of these
        /// percents shows no selection; for example, 100 selects the second entry and 120 selects
        /// none.
        /// </summary>
        private static readonly MarginLevel[] Levels = { new MarginLevel(150), new MarginLevel(100), new MarginLevel(80), new MarginLevel(50), new MarginLevel(30) };

        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly AlertsSettingsServices _services;
        private readonly long _ctidTraderAccountId;
        private readonly string _prefix;
        /// <summary>
        /// Keyed by alert type, so Add throws if two rows share a type. The margin call types given
        /// by the level provider must therefore differ from each other and from the six fixed
        /// types.
        /// </summary>
        private readonly Dictionary<EmailAlertType, EmailAlertViewModel> _switches = new Dictionary<EmailAlertType, EmailAlertViewModel>();
        private bool _isRefreshing;

        public TradeAccountNotificationsSettingsViewModel(ILinkedAccountsSelectorViewModel tradeAccountsViewModel, long ctidTraderAccountId, IPlatformSpecificSettingsStorage storage,
                                                          AlertsSettingsServices services)
        {
            TradeAccountsViewModel = tradeAccountsViewModel;
            _storage = storage;
            _services = services;
            _ctidTraderAccountId = ctidTraderAccountId;
            // For example, account 42 gives the prefix Alerts.42., so the statements flag is
            // stored under Alerts.42.Statements.Email.
            _prefix = $"Alerts.{ctidTraderAccountId}.";

            var alerts = new List<object>
            {
                PushAndEmail(EmailAlertType.TakeProfitHit, MobileStrings.TakeProfit),
                PushAndEmail(EmailAlertType.StopLossHit, MobileStrings.StopLoss),
                PushAndEmail(EmailAlertType.PendingOrderFilled, "Pending order filled"),
                PushAndEmail(EmailAlertType.DepositWithdraw, MobileStrings.DepositAsNoun),
                PushAndEmail(EmailAlertType.StopOutLevel, MobileStrings.StopOut),
                PushAndEmail(EmailAlertType.PriceAlert, MobileStrings.ChartOption_PriceAlerts),
                Statements(),
            };
            Alerts = alerts;
            // Rows are made in the order of GetAllowedIndexes, but Refresh looks them up by index
            // in this list, so the indexes are expected to run 0, 1, 2 and so on in order.
            MarginCallAlerts = _services.MarginCallLevels.GetAllowedIndexes().Select(MarginCall).ToList();

            _services.EmailAlerts.Notifications.Changed += OnAlertsChanged;
            _services.EmailAlerts.NotificationUpdated += OnAlertUpdated;
            _services.MarginCalls.Notifications.Changed += OnAlertsChanged;
            _services.MarginCalls.NotificationUpdated += OnMarginCallUpdated;
            // Called directly rather than through the dispatcher, so the rows hold the server's
            // values as soon as the constructor returns.
            Refresh();
        }

        public ILinkedAccountsSelectorViewModel TradeAccountsViewModel { get; }

        public IReadOnlyList<object> Alerts { get; }

        public IReadOnlyList<MarginCallEmailAlertViewModel> MarginCallAlerts { get; }

        public bool ShowMarginCallsTitle => MarginCallAlerts.Count > 0;

        /// <summary>E-mail alerts can be switched once the user's e-mail address is confirmed.</summary>
        public void SetIsEmailConfirmed(bool isEmailConfirmed)
        {
            // Margin call rows are EmailAlertViewModel subclasses, so they take the first branch;
            // only the statements row takes the second.
            foreach (object alert in Alerts.Concat(MarginCallAlerts))
            {
                if (alert is EmailAlertViewModel pushAndEmail)
                {
                    pushAndEmail.IsEmailNotificationsEnabledChangeable = isEmailConfirmed;
                }
                else if (alert is EmailStatementSettingViewModel statements)
                {
                    statements.IsEnabled = isEmailConfirmed;
                }
            }
        }

        public void Dispose()
        {
            _services.EmailAlerts.Notifications.Changed -= OnAlertsChanged;
            _services.EmailAlerts.NotificationUpdated -= OnAlertUpdated;
            _services.MarginCalls.Notifications.Changed -= OnAlertsChanged;
            _services.MarginCalls.NotificationUpdated -= OnMarginCallUpdated;
        }

        private EmailAlertViewModel PushAndEmail(EmailAlertType type, string title)
        {
            var alert = new EmailAlertViewModel(title, false, false);
            Watch(type, alert);
            return alert;
        }

        private EmailStatementSettingViewModel Statements()
        {
            // A missing or unparsable stored value reads as false; only text that parses to true
            // turns the switch on.
            var alert = new EmailStatementSettingViewModel("E-mail statements", bool.TryParse(_storage.GetString(_prefix + "Statements.Email"), out bool value) && value);
            // Any property change, IsEnabled included, writes the flag again as True or False
            // text. This row stays on the device and never reaches the server.
            alert.PropertyChanged += (sender, e) => _storage.SetString(_prefix + "Statements.Email", alert.IsEmailNotificationsEnabled.ToString());
            return alert;
        }

        private MarginCallEmailAlertViewModel MarginCall(int index)
        {
            var alert = new MarginCallEmailAlertViewModel(_services.MarginCallLevels.GetNameByIndex(index), Levels, null, false);
            Watch(_services.MarginCallLevels.GetEmailAlertTypeByIndex(index), alert);
            alert.PropertyChanged += (sender, e) =>
            {
                // A null level, which Refresh sets for an unknown server level, is not sent.
                if (!_isRefreshing && e.PropertyName == nameof(MarginCallEmailAlertViewModel.SelectedMarginLevel) && alert.SelectedMarginLevel != null)
                {
                    // The monitor supplies this account's margin call at this index, and the
                    // repository updates it with the chosen percent.
                    CIdMarginCall marginCall = _services.MarginCallMonitor.GetMarginCall(_ctidTraderAccountId, index);
                    IPromise<ServerResult> update = _services.MarginCalls.UpdateNotification(marginCall, alert.SelectedMarginLevel.Percent, PublicCancellationToken.None);
                    _services.MarginCallNotifications.OnUpdateMarginCall(update);
                    // The promise gets two handlers: the reporter's message box and this row's
                    // undo.
                    update.OnCompleted(UndoIfFailed);
                }
            };
            return alert;
        }

        /// <summary>The switches of the alert kind are written to the server as the user flips them.</summary>
        private void Watch(EmailAlertType type, EmailAlertViewModel alert)
        {
            _switches.Add(type, alert);
            alert.PropertyChanged += (sender, e) =>
            {
                // Because && binds tighter than ||, the handler returns while refreshing, or when
                // the changed property is neither switch.
                if (_isRefreshing || e.PropertyName != nameof(EmailAlertViewModel.IsPushNotificationsEnabled) && e.PropertyName != nameof(EmailAlertViewModel.IsEmailNotificationsEnabled))
                {
                    return;
                }

                if (_services.EmailAlerts.TryGetEmailAlert(type, out ICIdEmailAlert emailAlert))
                {
                    // Both flags are sent together, so flipping one switch resends the other as it
                    // currently stands.
                    IPromise<ServerResult> update = _services.EmailAlerts.UpdateAsync(emailAlert, alert.IsEmailNotificationsEnabled, alert.IsPushNotificationsEnabled, PublicCancellationToken.None);
                    _services.EmailAlertNotifications.OnUpdateEmailAlert(update);
                    update.OnCompleted(UndoIfFailed);
                }
                else
                {
                    // With no alert of this type in the repository the flip cannot be sent, and
                    // the queued refresh sets the row back to off.
                    OnAlertsChanged();
                }
            };
        }

        private void UndoIfFailed(ServerResult result)
        {
            if (!result.Succeed)
            {
                // A failed write is undone by re-reading the server's values, not by restoring the
                // row's previous value.
                OnAlertsChanged();
            }
        }

        private void OnAlertUpdated(ICIdEmailAlert alert)
        {
            OnAlertsChanged();
        }

        private void OnMarginCallUpdated(CIdMarginCall marginCall)
        {
            OnAlertsChanged();
        }

        private void OnAlertsChanged()
        {
            // Always queued to the UI thread, whatever thread raised the repository event or
            // completed the promise.
            _services.UIThreadDispatcher.ExecuteAsync(Refresh);
        }

        /// <summary>Shows the switches and levels the server holds (all off until they are loaded).</summary>
        private void Refresh()
        {
            // Set before any write and reset in finally, so an exception partway through still
            // lets later user changes through.
            _isRefreshing = true;
            try
            {
                foreach (KeyValuePair<EmailAlertType, EmailAlertViewModel> pair in _switches)
                {
                    _services.EmailAlerts.TryGetEmailAlert(pair.Key, out ICIdEmailAlert alert);
                    pair.Value.IsPushNotificationsEnabled = alert?.SendPush == true;
                    pair.Value.IsEmailNotificationsEnabled = alert?.SendEmail == true;
                }

                foreach (int index in _services.MarginCallLevels.GetAllowedIndexes())
                {
                    // The server's MarginLevel is compared exactly with each fixed percent; the
                    // first match, or null, becomes the selection.
                    decimal level = _services.MarginCallMonitor.GetMarginCall(_ctidTraderAccountId, index).MarginLevel;
                    MarginCallAlerts[index].SelectedMarginLevel = Levels.FirstOrDefault(l => l.Percent == level);
                }
            }
            finally
            {
                _isRefreshing = false;
            }
        }
    }
}
