/*
 * Backs one row of the trading accounts screen for a single account snapshot. Display properties
 * read the snapshot given at construction. Edits go through the accounts service, whose
 * AccountsChanged event makes the list rebuild its rows, so this instance never refreshes itself.
 * Rename, hide, share-revoke and decline run as fire-and-forget tasks through Run, which turns any
 * failure into an AccountName error and a log entry. Sharing is offered only when a sharing
 * service is passed in.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// One row of the trading accounts screen: its name, visibility, mode and, in a build with shared access, its sharing.
    /// </summary>
    public class TradingAccountViewModel : ViewModelBase, ITradingAccountViewModel
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(TradingAccountViewModel));

        private readonly TradingAccountsService _accountsService;
        private readonly CIdTraderAccount _account;
        private readonly IAccountSharingService _sharingService;
        private string _accountName;

        /// <param name="sharingService">Null in a build without shared access: sharing is not offered.</param>
        public TradingAccountViewModel(CIdTraderAccount account, TradingAccountsService accountsService, INavigationService navigationService,
                                       IBrokerLogoViewModel brokerLogoViewModel, IAccountSharingService sharingService)
        {
            _account = account;
            _accountsService = accountsService;
            _sharingService = sharingService;
            // An editable copy of the name. The snapshot keeps the server's value, which saving
            // compares against.
            _accountName = account.AccountName;
            BrokerLogoViewModel = brokerLogoViewModel;
            UpdateAccountNameCommand = new MobileCommand(UpdateAccountName);
            ToggleIsHiddenCommand = new MobileCommand(() => Run(_accountsService.ToggleHiddenAsync(account)));
            ShareAccountCommand = new MobileCommand(() => navigationService.Navigate(new ShareAccountDialogViewModel(sharingService, navigationService, account)),
                () => IsShareAccountButtonVisible);
            // Guarded by IsRevokeAccessButtonVisible, which is false whenever the sharing service
            // is null.
            RevokeAccountCommand = new MobileCommand(() => Run(_sharingService.RevokeAccountAccess(account, PublicCancellationToken.None)), () => IsRevokeAccessButtonVisible);
            // Executable only while the snapshot is not hidden. It runs the same hide toggle as
            // ToggleIsHiddenCommand.
            DeclineAccountCommand = new MobileCommand(() => Run(_accountsService.ToggleHiddenAsync(account)), () => !account.IsHidden);
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string Title => $"{(_account.IsLive ? "Live" : "Demo")} {_account.TraderLogin}";

        /// <summary>
        /// Unshared rows show broker, balance, currency, leverage and mode. For example, a balance
        /// of 1000 in USD with leverage 100 on a hedged account ends "1,000.00 USD · 1:100 ·
        /// Hedging" under an en-US culture. Shared rows show only whom the account is shared with.
        /// </summary>
        public string Subtitle => string.IsNullOrEmpty(_account.SharedWith)
            ? $"{_account.BrokerTitle} · {_account.Balance:N2} {_account.DepositCurrency} · 1:{_account.Leverage} · {(_account.AccountType == AccountType.Netted ? "Netting" : "Hedging")}"
            : $"Shared with {_account.SharedWith}";

        public string AccountName
        {
            get => _accountName;
            set
            {
                if (SetProperty(ref _accountName, value))
                {
                    // Any edit clears the previous error, whether it came from validation or from
                    // a failed save.
                    Errors[nameof(AccountName)] = null;
                }
            }
        }

        public IMobileCommand UpdateAccountNameCommand { get; }

        public bool IsAccountNameCanBeChanged => true;

        public bool IsHidden => _account.IsHidden;

        public IMobileCommand ToggleIsHiddenCommand { get; }

        public IMobileCommand ShareAccountCommand { get; }

        public IMobileCommand DeclineAccountCommand { get; }

        public IMobileCommand RevokeAccountCommand { get; }

        public bool IsSwapFree => _account.IsSwapFree;

        public bool IsHiddenButtonVisible => true;

        public bool IsShareAccountButtonVisible => _sharingService != null && string.IsNullOrEmpty(_account.SharedWith);

        public bool IsDeclineAccessButtonVisible => false;

        public bool IsRevokeAccessButtonVisible => _sharingService != null && !string.IsNullOrEmpty(_account.SharedWith);

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }

        private void UpdateAccountName()
        {
            string name = AccountName?.Trim();
            // Length is checked after trimming. "  abc  " is saved as "abc", while an all-space
            // name or one longer than 40 characters is rejected without sending a request.
            if (string.IsNullOrEmpty(name) || name.Length > 40)
            {
                Errors[nameof(AccountName)] = "Enter a name of up to 40 characters";
                return;
            }

            // An unchanged name sends nothing and sets no error.
            if (name != _account.AccountName)
            {
                Run(_accountsService.RenameAsync(_account, name));
            }
        }

        /// <summary>
        /// Async void so that commands can start an edit without awaiting it. This catch is the
        /// only place where a failed edit surfaces.
        /// </summary>
        private async void Run(Task edit)
        {
            try
            {
                await edit;
            }
            catch (Exception exception)
            {
                Errors[nameof(AccountName)] = exception.Message;
                Logger.Warn(exception, "The account was not changed");
            }
        }
    }
}
