/*
 * The shared core of the quick trade settings tabs. It wires the stop loss, take profit and mode
 * choices to one settings service and gates the quick trade switch on the current linked account.
 * The account's Invalidated event re-raises the account-derived properties, so a limited risk
 * account shows quick trade as off without touching the stored flag. Dispose detaches that
 * handler; without it, the provider keeps referencing and calling the tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public abstract class QuickTradeSettingsTabViewModelBase : ViewModelBase, IQuickTradeSettingsTabViewModel, ITitleProvider, IDisposable
    {
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly IBuildConfiguration _buildConfiguration;

        protected QuickTradeSettingsTabViewModelBase(IQuickTradeSettingsService settings, ICurrentLinkedAccountProvider currentLinkedAccountProvider,
                                                     IBuildConfiguration buildConfiguration)
        {
            Settings = settings;
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _buildConfiguration = buildConfiguration;
            StopLossViewModel = new QuickTradeStopLossViewModel(settings);
            // Take profit reuses the generic protection view model, with delegates over the take
            // profit settings and a pips default of 20.
            TakeProfitViewModel = new QuickTradeProtectionViewModel(() => settings.IsTakeProfitEnabled, value => settings.IsTakeProfitEnabled = value,
                                                                    settings.TakeProfitPips, value => settings.TakeProfitPips = value, 20m);
            ModeOptions = new IListOptionViewModelWithValue<QuickTradeMode>[]
            {
                new ListOptionViewModelWithValue<QuickTradeMode>(QuickTradeMode.SingleTap, "Single tap"),
                new ListOptionViewModelWithValue<QuickTradeMode>(QuickTradeMode.DoubleTap, "Double tap")
            };
            // Subscribed here and removed in Dispose; the handler only raises property changes.
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += OnAccountChanged;
        }

        public string Title => "Quick trade";

        public bool IsQuickTradeModeEnabled
        {
            // Reports false for a limited risk account even when the stored flag is on, so the
            // stored choice reappears when the account changes.
            get => Settings.IsEnabled && IsQuickTradeModeAllowed;
            set
            {
                // Turning on is refused while quick trade is not allowed; turning off is still
                // accepted, so a disallowed account can clear the stored flag.
                if (value == Settings.IsEnabled || (value && !IsQuickTradeModeAllowed))
                {
                    return;
                }

                Settings.IsEnabled = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True when there is no current account, or when its IsLimitedRisk is false or null.
        /// </summary>
        public bool IsQuickTradeModeAllowed => Account?.IsLimitedRisk != true;

        public IStopLossViewModel StopLossViewModel { get; }

        public IProtectionViewModel TakeProfitViewModel { get; }

        public string ModeDescription => Settings.Mode == QuickTradeMode.SingleTap
            ? "A single tap on Buy or Sell sends a market order at once."
            : "A double tap on Buy or Sell sends a market order at once.";

        public string AgreementHeader => "Disclaimer:";

        /// <summary>
        /// Falls back to the build configuration's broker name when no account is linked.
        /// </summary>
        public string BrokerName => Account?.BrokerTitle ?? _buildConfiguration.OriginalBrokerName;

        public IReadOnlyList<IListOptionViewModelWithValue<QuickTradeMode>> ModeOptions { get; }

        public IListOptionViewModelWithValue<QuickTradeMode> SelectedMode
        {
            // A stored mode matching no option shows the first option, single tap.
            get => ModeOptions.FirstOrDefault(option => option.Value == Settings.Mode) ?? ModeOptions[0];
            set
            {
                if (value == null || value.Value == Settings.Mode)
                {
                    return;
                }

                Settings.Mode = value.Value;
                RaisePropertyChanged();
                // The description text depends on the mode, so it is refreshed as well.
                RaisePropertyChanged(nameof(ModeDescription));
            }
        }

        protected IQuickTradeSettingsService Settings { get; }

        private ICIdTraderAccount Account => _currentLinkedAccountProvider.CurrentLinkedAccount.Value;

        public void Dispose()
        {
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= OnAccountChanged;
        }

        private void OnAccountChanged()
        {
            RaisePropertyChanged(nameof(IsQuickTradeModeAllowed));
            RaisePropertyChanged(nameof(IsQuickTradeModeEnabled));
            RaisePropertyChanged(nameof(BrokerName));
        }
    }
}
