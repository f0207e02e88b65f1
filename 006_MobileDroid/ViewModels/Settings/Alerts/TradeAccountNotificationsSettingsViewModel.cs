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
    /// The alerts of one trading account: trading, funds and price alerts, e-mail statements and three margin
    /// call levels; every change is kept in the device's settings under the account's id (as text, since the
    /// platform reads a missing flag as false and a missing number as 0, and switches start on or off by kind).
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
            _prefix = Prefix(ctidTraderAccountId);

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
            MarginCallAlerts = new[] { EmailAlertType.MarginLevelThreshold1, EmailAlertType.MarginLevelThreshold2, EmailAlertType.MarginLevelThreshold3 }
                .Select((type, index) => MarginCall(type, index))
                .ToList();
        }

        public ILinkedAccountsSelectorViewModel TradeAccountsViewModel { get; }

        public IReadOnlyList<object> Alerts { get; }

        public IReadOnlyList<MarginCallEmailAlertViewModel> MarginCallAlerts { get; }

        public bool ShowMarginCallsTitle => MarginCallAlerts.Count > 0;

        /// <summary>Whether the account's alerts of this kind are pushed to the device (they are until switched off).</summary>
        public static bool IsPushEnabled(IPlatformSpecificSettingsStorage storage, long ctidTraderAccountId, EmailAlertType type)
        {
            return Read(storage, Prefix(ctidTraderAccountId) + type + ".Push", true);
        }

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
            alert.PropertyChanged += (sender, e) => Set("Statements.Email", alert.IsEmailNotificationsEnabled);
            return alert;
        }

        private MarginCallEmailAlertViewModel MarginCall(EmailAlertType type, int index)
        {
            long percent = long.TryParse(_storage.GetString(_prefix + type + ".Level"), out long saved) ? saved : Levels[index].Percent;
            MarginLevel level = Levels.FirstOrDefault(l => l.Percent == percent);
            var alert = new MarginCallEmailAlertViewModel($"{MobileStrings.MarginLevel} {index + 1}", Levels, level, Get(type + ".Push", index == 0));
            alert.PropertyChanged += (sender, e) =>
            {
                SaveSwitches(type, alert);
                _storage.SetString(_prefix + type + ".Level", alert.SelectedMarginLevel.Percent.ToString());
            };
            return alert;
        }

        private static string Prefix(long ctidTraderAccountId) => $"Alerts.{ctidTraderAccountId}.";

        private static bool Read(IPlatformSpecificSettingsStorage storage, string key, bool defaultValue)
        {
            return bool.TryParse(storage.GetString(key), out bool value) ? value : defaultValue;
        }

        private bool Get(string key, bool defaultValue)
        {
            return Read(_storage, _prefix + key, defaultValue);
        }

        private void Set(string key, bool value)
        {
            _storage.SetString(_prefix + key, value.ToString());
        }

        private void SaveSwitches(EmailAlertType type, EmailAlertViewModel alert)
        {
            Set(type + ".Push", alert.IsPushNotificationsEnabled);
            Set(type + ".Email", alert.IsEmailNotificationsEnabled);
        }
    }
}
