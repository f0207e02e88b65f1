/*
 * Collects an e-mail and sends it to a password service created fresh for each submit, then shows
 * the outcome in the description, which first holds the instructions. Submit is enabled only while
 * no request is pending and the e-mail is not blank, and both the e-mail setter and the sending
 * flag re-evaluate that. Cancel goes back in navigation.
 */
using Common.Domain.CId;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ForgotPasswordDialog
{
    /// <summary>
    /// Asks the identity service to e-mail a password reset link.
    /// </summary>
    public class ForgotPasswordDialogViewModel : ViewModelBase, IForgotPasswordDialogViewModel
    {
        private const string InitialDescription = "Enter the e-mail of your account and we will send you a link to reset the password.";

        private readonly IFactory<IForgotCIdPasswordService> _forgotPasswordServiceFactory;
        private readonly INavigationService _navigationService;
        private readonly MobileCommand _submitCommand;
        private string _description = InitialDescription;
        private string _email;
        private bool _isSending;

        public ForgotPasswordDialogViewModel(INavigationService navigationService, IFactory<IForgotCIdPasswordService> forgotPasswordServiceFactory)
        {
            _navigationService = navigationService;
            _forgotPasswordServiceFactory = forgotPasswordServiceFactory;
            // The predicate reads fields, so every change to them must be followed by
            // RaiseCanExecuteChanged, or the button keeps its old state.
            _submitCommand = new MobileCommand(Submit, () => !_isSending && !string.IsNullOrWhiteSpace(Email));
            CancelCommand = new MobileCommand(() => _navigationService.GoBack());
        }

        public string AnalyticScreenId => "Forgot password";

        public string Email
        {
            get => _email;
            set
            {
                // Only an actual change re-evaluates the command; setting the same text again
                // raises nothing.
                if (SetProperty(ref _email, value))
                {
                    _submitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool InputTextFocused => string.IsNullOrWhiteSpace(Email);

        public string Description
        {
            get => _description;
            private set => SetProperty(ref _description, value);
        }

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand SubmitCommand => _submitCommand;

        private void Submit()
        {
            SetSending(true);
            _forgotPasswordServiceFactory.Create()
                .SendForgotPasswordRequestAsync(Email.Trim(), PublicCancellationToken.None)
                .OnCompleted(result =>
                {
                    // The sending flag is cleared first, so the user can submit again whatever the
                    // outcome.
                    SetSending(false);
                    // On failure the error description is preferred, then the error code; a failed
                    // result with no error sets the text to null.
                    Description = result.Succeed
                        ? "A link to reset the password has been sent to your e-mail."
                        : result.Error?.Description ?? result.Error?.ErrorCode;
                });
        }

        private void SetSending(bool isSending)
        {
            _isSending = isSending;
            _submitCommand.RaiseCanExecuteChanged();
        }
    }
}
