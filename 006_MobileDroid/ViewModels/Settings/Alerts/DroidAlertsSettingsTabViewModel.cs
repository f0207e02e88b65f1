/*
 * Keeps one TradeAccountNotificationsSettingsViewModel per account id and points
 * CurrentTradeAccountNotificationsSettings at the one for the selector's current account. It
 * switches each time the selector raises a change of CurrentAccount. Every switch, and every
 * change in the e-mail confirmation view model, pushes the confirmed flag into the current
 * settings. Id zero is used when the selector has no linked account; the tab is then disabled with
 * an info message, yet zero still gets its own settings entry. Dispose unsubscribes, then disposes
 * every cached settings view model and the selector, if the selector is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Switches to the alerts of the account picked in the selector; each account's alerts are made
    /// once and kept while the tab lives.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ISettingsTabViewModel), typeof(DroidAlertsSettingsTabViewModel))]
    public class DroidAlertsSettingsTabViewModel : ViewModelBase, IDroidAlertsSettingsTabViewModel, IDisposable
    {
        private readonly ILinkedAccountsSelectorViewModel _accountsSelector;
        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly AlertsSettingsServices _services;
        /// <summary>
        /// Entries are never removed, so switching back to an account reuses its view model, with
        /// its subscriptions and switch states.
        /// </summary>
        private readonly Dictionary<long, TradeAccountNotificationsSettingsViewModel> _settingsByAccount = new Dictionary<long, TradeAccountNotificationsSettingsViewModel>();
        private TradeAccountNotificationsSettingsViewModel _current;
        /// <summary>
        /// Starts at zero, so a first switch to zero raises nothing for IsEnabled, while a first
        /// switch to a real id raises both dependent properties.
        /// </summary>
        private long _currentAccountId;

        public DroidAlertsSettingsTabViewModel(ILinkedAccountsSelectorViewModel accountsSelector, IPlatformSpecificSettingsStorage storage,
                                               IDeviceNotificationsSettingsProvider deviceProvider, IEmailConfirmationViewModel emailConfirmationViewModel,
                                               AlertsSettingsServices services)
        {
            _accountsSelector = accountsSelector;
            _storage = storage;
            _services = services;
            DeviceCloudNotificationsSettings = new DeviceCloudNotificationsSettingsViewModel(storage, deviceProvider);
            EmailConfirmationViewModel = emailConfirmationViewModel;
            _accountsSelector.PropertyChanged += OnSelectorChanged;
            EmailConfirmationViewModel.PropertyChanged += OnConfirmationChanged;

            // Run once in the constructor, so the tab shows the current account before any
            // selector change.
            SwitchToCurrentAccount();
        }

        public string AnalyticScreenId => "AlertsSettings";

        public string Title => "Alerts";

        public TradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings
        {
            get => _current;
            private set => SetProperty(ref _current, value);
        }

        public DeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }

        public IEmailConfirmationViewModel EmailConfirmationViewModel { get; }

        public bool IsEnabled => _currentAccountId != 0;

        public string TabInfoMessage => IsEnabled ? string.Empty : "Open a trading account to set its alerts";

        public void Dispose()
        {
            _accountsSelector.PropertyChanged -= OnSelectorChanged;
            EmailConfirmationViewModel.PropertyChanged -= OnConfirmationChanged;
            foreach (TradeAccountNotificationsSettingsViewModel settings in _settingsByAccount.Values)
            {
                settings.Dispose();
            }

            (_accountsSelector as IDisposable)?.Dispose();
        }

        private void OnSelectorChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ILinkedAccountsSelectorViewModel.CurrentAccount))
            {
                SwitchToCurrentAccount();
            }
        }

        private void OnConfirmationChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on any property change of the confirmation view model, not only
            // IsEmailConfirmed. _current can still be null if the event fires before the
            // constructor's first switch.
            _current?.SetIsEmailConfirmed(EmailConfirmationViewModel.IsEmailConfirmed);
        }

        private void SwitchToCurrentAccount()
        {
            // For example, a selected linked account with id 123 gives 123. No account, or a
            // selector item of another kind, gives 0.
            long accountId = (_accountsSelector.CurrentAccount as LinkedAccountViewModel)?.Account.CtidTraderAccountId ?? 0;
            bool accountChanged = accountId != _currentAccountId;
            _currentAccountId = accountId;
            if (!_settingsByAccount.TryGetValue(accountId, out TradeAccountNotificationsSettingsViewModel settings))
            {
                settings = new TradeAccountNotificationsSettingsViewModel(_accountsSelector, accountId, _storage, _services);
                _settingsByAccount.Add(accountId, settings);
            }

            // Applied on every switch, because a cached view model may still hold the flag from
            // the last time it was current.
            settings.SetIsEmailConfirmed(EmailConfirmationViewModel.IsEmailConfirmed);
            CurrentTradeAccountNotificationsSettings = settings;
            // IsEnabled and TabInfoMessage depend only on the id, so they are raised only when it
            // changes. The settings property raises its own change through SetProperty.
            if (accountChanged)
            {
                RaisePropertyChanged(nameof(IsEnabled));
                RaisePropertyChanged(nameof(TabInfoMessage));
            }
        }
    }
}
