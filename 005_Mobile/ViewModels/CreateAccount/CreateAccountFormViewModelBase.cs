/*
 * Runs the shared part of a new-account form: the currency pick, the advanced settings it owns, a
 * one-line summary and the command that sends the request. Subclasses say whether the account is
 * live and supply the deposit, while the base raises Summary whenever the currency or any advanced
 * setting changes. The service's answer, an error text or null, decides whether the summary shows
 * an error or the created callback runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading.Tasks;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// What the demo and live account forms share: currency, advanced settings, summary, and the request that opens the account.
    /// </summary>
    public abstract class CreateAccountFormViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Offered currencies; the first, USD, is the starting pick.
        /// </summary>
        private static readonly string[] CurrencyCodes = { "USD", "EUR", "GBP", "JPY", "CHF", "AUD" };

        private readonly TradingAccountsService _accountsService;
        private readonly Action _created;
        private readonly AdvancedAccountSettingsViewModel _advancedSettings = new AdvancedAccountSettingsViewModel();
        private object _currency = CurrencyCodes[0];
        private string _error;

        protected CreateAccountFormViewModelBase(TradingAccountsService accountsService, Action created)
        {
            _accountsService = accountsService;
            _created = created;
            // Any property change of the settings, even expanding them, re-raises Summary.
            _advancedSettings.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(Summary));
            CreateAccountCommand = new AsyncCommand(CreateAccountAsync);
        }

        public IEnumerable Currencies => CurrencyCodes;

        public object Currency
        {
            get => _currency;
            set
            {
                // Only strings are stored, so the cast in CreateAccountAsync holds; Summary is
                // raised only when the value really changed.
                if (value is string && SetProperty(ref _currency, value))
                {
                    RaisePropertyChanged(nameof(Summary));
                }
            }
        }

        public IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel => _advancedSettings;

        public IMobileCommand CreateAccountCommand { get; }

        /// <summary>
        /// After a failed request its error text replaces the summary until the next request
        /// returns; otherwise the line is built from the live flag, arrangement, currency, the
        /// subclass's deposit text, leverage and a swap-free note.
        /// </summary>
        public string Summary => _error ?? $"{(IsLive ? "Live" : "Demo")} {_advancedSettings.AccountArrangementType} account in {Currency}{DepositSummary}, "
            + $"leverage {_advancedSettings.Leverage}{(_advancedSettings.IsSwapFree ? ", swap-free" : string.Empty)}";

        protected abstract bool IsLive { get; }

        protected virtual string DepositSummary => string.Empty;

        /// <summary>The deposit of the new account, or null when the form holds none that is valid.</summary>
        protected abstract decimal? Deposit { get; }

        private async Task CreateAccountAsync()
        {
            // Without a valid deposit no request is sent and no message is set; the command simply
            // returns.
            if (Deposit is not decimal deposit)
            {
                return;
            }

            // The service gives back null on success or an error text, which is stored for
            // Summary.
            _error = await _accountsService.CreateAccountAsync(IsLive, (string)Currency, _advancedSettings.LeverageValue, deposit,
                _advancedSettings.AccountArrangementType, _advancedSettings.IsSwapFree);
            // Raised in both cases, so a new error shows and an earlier one disappears.
            RaisePropertyChanged(nameof(Summary));
            if (_error == null)
            {
                // Success runs the callback given by the owner; the owners shown pass one that
                // closes their screen.
                _created();
            }
        }
    }
}
