/*
 * Builds its title from the account's trader login and enables submit only while the entered text
 * is not blank; the text setter re-evaluates this on each change. Submit starts the share and
 * closes the dialog at once without waiting, so no outcome is shown here.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ShareAccountDialog
{
    /// <summary>
    /// Asks for the e-mail or id of the user a trading account is shared with, and shares it through the sharing service.
    /// </summary>
    public class ShareAccountDialogViewModel : ViewModelBase, IShareAccountDialogViewModel
    {
        private readonly IAccountSharingService _sharingService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// The account being shared, fixed for the life of the dialog.
        /// </summary>
        private readonly ICIdTraderAccount _account;
        private readonly MobileCommand _submitCommand;
        private string _emailOrId;

        public ShareAccountDialogViewModel(IAccountSharingService sharingService, INavigationService navigationService, ICIdTraderAccount account)
        {
            _sharingService = sharingService;
            _navigationService = navigationService;
            _account = account;
            Title = "Share account " + account.TraderLogin;
            // The predicate reads EmailOrId, so its setter must call RaiseCanExecuteChanged for
            // the button to follow the text.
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
            // The returned task is discarded, so the dialog reports neither success nor failure;
            // trimming sends " name " as "name".
            _ = _sharingService.ShareAccount(_account, EmailOrId.Trim(), PublicCancellationToken.None);
            _navigationService.Close(this);
        }
    }
}
