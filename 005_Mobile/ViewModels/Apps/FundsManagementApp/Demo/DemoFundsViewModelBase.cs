/*
 * Base of the demo deposit and withdrawal forms. It tracks the current linked account, validates
 * the amount as it is typed, and sends it through the derived SendAsync when the apply command
 * runs. On success the form resets and OnBalanceChanged lets the derived view refresh its balance;
 * on error a message box shows the server's message.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Demo
{
    /// <summary>
    /// The form that moves money in or out of the current demo account: amount and comment,
    /// checked as typed and sent by the apply command.
    /// </summary>
    public abstract class DemoFundsViewModelBase : ViewModelBase, IViewModelWithValidation, IDisposable
    {
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly IDialogService _dialogService;
        private readonly AsyncCommand _applyCommand;
        private decimal _amount;
        private string _comment;

        protected DemoFundsViewModelBase(ICurrentLinkedAccountProvider accountProvider, IDemoFundsService fundsService, IDialogService dialogService)
        {
            _accountProvider = accountProvider;
            _dialogService = dialogService;
            FundsService = fundsService;
            // Falls back to 2 digits when there is no current account.
            AssetDigitsViewModel = new ValueViewModel<int>(AccountValue?.DepositCurrencyDigits ?? 2);
            // Apply is enabled only with an account, a positive amount and no validation errors.
            // Anything that changes these must call RaiseCanExecuteChanged, as Amount and
            // OnAccountChanged do.
            _applyCommand = new AsyncCommand(ApplyAsync, () => AccountValue != null && Amount > 0 && !Errors.HasErrors);
            _accountProvider.CurrentLinkedAccount.Invalidated += OnAccountChanged;
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal Amount
        {
            get => _amount;
            set
            {
                SetProperty(ref _amount, value);
                // A zero or negative amount records no error, because the command's own amount
                // check already keeps apply disabled. Only positive amounts go through the derived
                // Validate.
                Errors[nameof(Amount)] = value > 0 ? Validate(value) : null;
                _applyCommand.RaiseCanExecuteChanged();
            }
        }

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        public IMobileCommand ApplyCommand => _applyCommand;

        public string Account => AccountValue == null ? "-" : $"{AccountValue.TraderLogin} {AccountValue.BrokerTitle}".Trim();

        public string DepositCurrencyName => AccountValue?.DepositCurrency;

        public ValueViewModel<int> AssetDigitsViewModel { get; }

        protected ICIdTraderAccount AccountValue => _accountProvider.CurrentLinkedAccount.Value;

        protected IDemoFundsService FundsService { get; }

        protected decimal Balance => AccountValue?.Balance ?? 0;

        public void Dispose()
        {
            _accountProvider.CurrentLinkedAccount.Invalidated -= OnAccountChanged;
        }

        protected string Format(decimal value)
        {
            // Uses the account's currency digits, so 10000 with 2 digits gives "10,000.00" plus
            // the currency in en-US.
            return AccountValue == null ? "-" : $"{value.ToString("N" + AssetDigitsViewModel.Value, CultureInfo.CurrentCulture)} {AccountValue.DepositCurrency}";
        }

        protected virtual string Validate(decimal amount) => null;

        protected abstract Task<Error> SendAsync(ICIdTraderAccount account, decimal amount, string comment);

        protected virtual void OnBalanceChanged()
        {
        }

        private async Task ApplyAsync()
        {
            Error error = await SendAsync(AccountValue, Amount, Comment);
            if (error != null)
            {
                // Shows the error's description, or its code when there is none, and keeps the
                // amount and comment for another try.
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, error.Description ?? error.ErrorCode, MobileStrings.OK, PublicCancellationToken.None);
                return;
            }

            // Through the setter, setting 0 also clears the amount's error and re-evaluates the
            // command.
            Amount = 0;
            Comment = null;
            OnBalanceChanged();
        }

        private void OnAccountChanged()
        {
            // A new account may bring other digits, currency and limits, so the amount is
            // revalidated against it and the balance is refreshed.
            AssetDigitsViewModel.Value = AccountValue?.DepositCurrencyDigits ?? 2;
            RaisePropertyChanged(nameof(Account));
            RaisePropertyChanged(nameof(DepositCurrencyName));
            Errors[nameof(Amount)] = Amount > 0 ? Validate(Amount) : null;
            _applyCommand.RaiseCanExecuteChanged();
            OnBalanceChanged();
        }
    }
}
