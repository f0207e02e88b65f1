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
    /// One row of the trading accounts screen: its name, visibility and sharing.
    /// </summary>
    public class TradingAccountViewModel : ViewModelBase, ITradingAccountViewModel
    {
        private readonly TradingAccountsService _accountsService;
        private readonly LinkedTraderAccount _account;
        private string _accountName;

        public TradingAccountViewModel(LinkedTraderAccount account, TradingAccountsService accountsService, INavigationService navigationService,
                                       IBrokerLogoViewModel brokerLogoViewModel)
        {
            _account = account;
            _accountsService = accountsService;
            _accountName = account.AccountName;
            BrokerLogoViewModel = brokerLogoViewModel;
            UpdateAccountNameCommand = new MobileCommand(UpdateAccountName);
            ToggleIsHiddenCommand = new MobileCommand(() => _accountsService.SetHidden(account.CtidTraderAccountId, !IsHidden));
            ShareAccountCommand = new MobileCommand(() => navigationService.Navigate(
                new ShareAccountDialogViewModel(accountsService, navigationService, account.CtidTraderAccountId, account.TraderLogin)));
            RevokeAccountCommand = new MobileCommand(() => _accountsService.SetSharedWith(account.CtidTraderAccountId, null));
            DeclineAccountCommand = new MobileCommand(() => _accountsService.SetHidden(account.CtidTraderAccountId, true));
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string Title => $"{(_account.IsLive ? "Live" : "Demo")} {_account.TraderLogin}";

        public string Subtitle => string.IsNullOrEmpty(_account.SharedWith)
            ? $"{_account.BrokerTitle} · {_account.Balance:N2} {_account.DepositCurrency} · 1:{_account.Leverage}"
            : $"Shared with {_account.SharedWith}";

        public string AccountName
        {
            get => _accountName;
            set
            {
                if (SetProperty(ref _accountName, value))
                {
                    Errors[nameof(AccountName)] = null;
                }
            }
        }

        public IMobileCommand UpdateAccountNameCommand { get; }

        public bool IsAccountNameCanBeChanged => true;

        public bool IsHidden => _accountsService.IsHidden(_account.CtidTraderAccountId);

        public IMobileCommand ToggleIsHiddenCommand { get; }

        public IMobileCommand ShareAccountCommand { get; }

        public IMobileCommand DeclineAccountCommand { get; }

        public IMobileCommand RevokeAccountCommand { get; }

        public bool IsSwapFree => false;

        public bool IsHiddenButtonVisible => true;

        public bool IsShareAccountButtonVisible => string.IsNullOrEmpty(_account.SharedWith);

        public bool IsDeclineAccessButtonVisible => false;

        public bool IsRevokeAccessButtonVisible => !string.IsNullOrEmpty(_account.SharedWith);

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }

        private void UpdateAccountName()
        {
            string name = AccountName?.Trim();
            if (string.IsNullOrEmpty(name) || name.Length > 40)
            {
                Errors[nameof(AccountName)] = "Enter a name of up to 40 characters";
                return;
            }

            if (name != _account.AccountName)
            {
                _accountsService.Rename(_account.CtidTraderAccountId, name);
            }
        }
    }
}
