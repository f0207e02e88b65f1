/*
 * Shows whether the signed-in user's e-mail is confirmed, and lets the user request a confirmation
 * link while it is not. The confirmed state and the address are read live from the logged-in user
 * service on every get. The sent flag and the error message change only through the send command.
 * After each send the view is told to re-read the text and the button title, because those
 * computed properties have no other change notification.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    /// <summary>
    /// Whether the user's e-mail is confirmed, and the request for a new confirmation link while it is not.
    /// </summary>
    [Export(typeof(IEmailConfirmationViewModel), InstanceKind.MultiInstance)]
    public class EmailConfirmationViewModel : ViewModelBase, IEmailConfirmationViewModel
    {
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly ISendEmailConfirmationRequestService _requestService;
        private readonly IAnalyticService _analyticService;
        private string _errorMessage;
        /// <summary>
        /// Set once a send succeeds and never cleared. A later failed resend therefore keeps the
        /// "sent" wording while also showing the error.
        /// </summary>
        private bool _isLinkSent;

        public EmailConfirmationViewModel(ICIdLoggedInUserService loggedInUserService, IAnalyticService analyticService,
                                          ISendEmailConfirmationRequestService requestService)
        {
            _analyticService = analyticService;
            _loggedInUserService = loggedInUserService;
            _requestService = requestService;
            // Can execute only while the e-mail is unconfirmed. A missing user counts as
            // unconfirmed, so the command stays enabled when nobody is signed in.
            SendConfirmationLinkCommand = new AsyncCommand(SendAsync, () => !IsEmailConfirmed);
        }

        public bool IsEmailConfirmed => _loggedInUserService.LoggedInUser?.IsEmailConfirmed ?? false;

        public string InformationText => IsEmailConfirmed
            ? $"Alerts are sent to {_loggedInUserService.LoggedInUser?.Email}."
            : _isLinkSent
                ? $"A confirmation link has been sent to {_loggedInUserService.LoggedInUser?.Email}."
                : "Confirm your e-mail to receive alerts by e-mail.";

        public string SendConfirmationLinkButtonTitle => _isLinkSent ? "Send the link again" : "Send confirmation link";

        public IMobileCommand SendConfirmationLinkCommand { get; }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        private async Task SendAsync()
        {
            _analyticService.Track(new EmailConfirmationLinkRequestedAnalyticEvent());
            (bool success, Error reason) = await _requestService.SendEmailConfirmationRequest(PublicCancellationToken.None);
            // On failure the error's description is shown, falling back to its code. A failure
            // with no reason at all leaves ErrorMessage null, the same as a success.
            ErrorMessage = success ? null : reason?.Description ?? reason?.ErrorCode;
            _isLinkSent |= success;
            RaisePropertyChanged(nameof(InformationText));
            RaisePropertyChanged(nameof(SendConfirmationLinkButtonTitle));
        }
    }
}
