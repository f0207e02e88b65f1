using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// The alerts of one trading account: trading and funds alerts, e-mail statements and three margin
    /// call levels; every change is kept in the device's settings under the account's id.
    /// </summary>
    public class TradeAccountNotificationsSettingsViewModel
    {
        private static readonly MarginLevel[] Levels = { new MarginLevel(150), new MarginLevel(100), new MarginLevel(80), new MarginLevel(50), new MarginLevel(30) };

        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly string _prefix;

        public TradeAccountNotificationsSettingsViewModel(ILinkedAccountsSelectorViewModel tradeAccountsViewModel, long ctidTraderAccountId, IPlatformSpecificSettingsStorage storage)
        {
            TradeAccountsViewModel = tradeAccountsViewModel;
            _storage = storage;
            _prefix = $"Alerts.{ctidTraderAccountId}.";

            var alerts = new List<object>
            {
                PushAndEmail(EmailAlertType.TakeProfitHit, MobileStrings.TakeProfit),
                PushAndEmail(EmailAlertType.StopLossHit, MobileStrings.StopLoss),
                PushAndEmail(EmailAlertType.PendingOrderFilled, MobileStrings.TradingNotification_OrdersFilled),
                PushAndEmail(EmailAlertType.DepositWithdraw, MobileStrings.DepositAsNoun),
                PushAndEmail(EmailAlertType.StopOutLevel, MobileStrings.StopOut),
                Statements(),
            };
            Alerts = alerts;
            MarginCallAlerts = new[] { EmailAlertType.MarginLevelThreshold1, EmailAlertType.MarginLevelThreshold2, EmailAlertType.MarginLevelThreshold3 }
                .Select((type, index) => MarginCall(type, index))
                .ToList();
        }

        public ILinkedAccountsSelectorViewModel TradeAccountsViewModel { get; }

        public IReadOnlyList<object> Alerts { get; }

        public IReadOnlyList<MarginCallEmailAlertViewModel> MarginCallAlerts { get; }

        public bool ShowMarginCallsTitle => MarginCallAlerts.Count > 0;

        /// <summary>E-mail alerts can be switched once the user's e-mail address is confirmed.</summary>
        public void SetIsEmailConfirmed(bool isEmailConfirmed)
        {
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

        private EmailAlertViewModel PushAndEmail(EmailAlertType type, string title)
        {
            var alert = new EmailAlertViewModel(title, Get(type + ".Push", true), Get(type + ".Email", false));
            alert.PropertyChanged += (sender, e) => SaveSwitches(type, alert);
            return alert;
        }

        private EmailStatementSettingViewModel Statements()
        {
            var alert = new EmailStatementSettingViewModel("E-mail statements", Get("Statements.Email", false));
            alert.PropertyChanged += (sender, e) => _storage.SetBoolean(_prefix + "Statements.Email", alert.IsEmailNotificationsEnabled);
            return alert;
        }

        private MarginCallEmailAlertViewModel MarginCall(EmailAlertType type, int index)
        {
            // The storage reads a level never saved as 0, which no level has.
            long? percent = _storage.GetLong(_prefix + type + ".Level");
            MarginLevel level = Levels.FirstOrDefault(l => l.Percent == percent) ?? Levels[index];
            var alert = new MarginCallEmailAlertViewModel($"{MobileStrings.MarginLevel} {index + 1}", Levels, level, Get(type + ".Push", index == 0));
            alert.PropertyChanged += (sender, e) =>
            {
                SaveSwitches(type, alert);
                _storage.SetLong(_prefix + type + ".Level", alert.SelectedMarginLevel.Percent);
            };
            return alert;
        }

        private bool Get(string key, bool defaultValue)
        {
            return _storage.GetBoolean(_prefix + key) ?? defaultValue;
        }

        private void SaveSwitches(EmailAlertType type, EmailAlertViewModel alert)
        {
            _storage.SetBoolean(_prefix + type + ".Push", alert.IsPushNotificationsEnabled);
            _storage.SetBoolean(_prefix + type + ".Email", alert.IsEmailNotificationsEnabled);
        }
    }
}
