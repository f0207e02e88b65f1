using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ShareAccountDialog
{
    /// <summary>
    /// Asks for the e-mail or id of the user a trading account is shared with.
    /// </summary>
    public class ShareAccountDialogViewModel : ViewModelBase, IShareAccountDialogViewModel
    {
        private readonly TradingAccountsService _accountsService;
        private readonly INavigationService _navigationService;
        private readonly long _accountId;
        private readonly MobileCommand _submitCommand;
        private string _emailOrId;

        public ShareAccountDialogViewModel(TradingAccountsService accountsService, INavigationService navigationService, long accountId, long traderLogin)
        {
            _accountsService = accountsService;
            _navigationService = navigationService;
            _accountId = accountId;
            Title = "Share account " + traderLogin;
            _submitCommand = new MobileCommand(Submit, () => !string.IsNullOrWhiteSpace(EmailOrId));
            CancelCommand = new MobileCommand(() => _navigationService.Close(this));
        }

        public string AnalyticScreenId => "Share account";

        public string Title { get; }

        public string Description => "The user gets view-only access to this account.";

        public string EmailOrId
        {
            get => _emailOrId;
            set
            {
                if (SetProperty(ref _emailOrId, value))
                {
                    _submitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public IMobileCommand SubmitCommand => _submitCommand;

        public IMobileCommand CancelCommand { get; }

        private void Submit()
        {
            _accountsService.SetSharedWith(_accountId, EmailOrId.Trim());
            _navigationService.Close(this);
        }
    }
}
