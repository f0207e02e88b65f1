/*
 * Runs the credentials log-in: it requires a non-blank e-mail or id and a non-empty password,
 * signs in through the connection manager, tracks success, and lets the base class save the
 * session or show the server's error under the password. The keep-me-logged-in choice, on by
 * default, is sent to the server and, through KeepLoggedIn, also decides whether the token is
 * saved. The sign-up link's action is injected, so subclasses can replace what it does.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Account;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// The identity service's log-in screen: e-mail or account id, password and "keep me logged in".
    /// </summary>
    public class CIdLoginViewModel : CIdAuthenticationViewModelBase
    {
        private string _emailOrCtid;
        /// <summary>
        /// Defaults to true, so the session is kept unless the user unticks it.
        /// </summary>
        private bool _isKeepMeLoggedInSelected = true;

        public CIdLoginViewModel(CIdAuthenticationServices services)
            : this(services, services.NavigationService.NavigateAsRoot<CIdCreateAccountViewModel>)
        {
        }

        /// <summary>
        /// For screens that show the sign-up form their own way instead of opening the sign-up screen.
        /// </summary>
        protected CIdLoginViewModel(CIdAuthenticationServices services, Action showCreateAccount)
            : base(services)
        {
            LoginCommand = CreateRequestCommand(LoginAsync);
            ShowHubCreateAccountViewCommand = new MobileCommand(showCreateAccount);
            // Forgot password uses Navigate, not NavigateAsRoot, so the dialog opens over this
            // screen.
            ForgotPasswordCommand = new MobileCommand(services.NavigationService.Navigate<IForgotPasswordDialogViewModel>);
            // Tracked once for every construction of the screen.
            services.AnalyticService.Track(new LoginOpenedAnalyticEvent(bool.FalseString));
        }

        public override string AnalyticScreenId => "Login";

        public string EmailOrCtid
        {
            get => _emailOrCtid;
            set
            {
                if (SetProperty(ref _emailOrCtid, value))
                {
                    Errors[nameof(EmailOrCtid)] = null;
                }
            }
        }

        public bool IsKeepMeLoggedInSelected
        {
            get => _isKeepMeLoggedInSelected;
            set => SetProperty(ref _isKeepMeLoggedInSelected, value);
        }

        public IMobileCommand LoginCommand { get; }

        public IMobileCommand ShowHubCreateAccountViewCommand { get; }

        public IMobileCommand ForgotPasswordCommand { get; }

        protected override bool KeepLoggedIn => IsKeepMeLoggedInSelected;

        private async Task LoginAsync()
        {
            AnalyticService.Track(Clicked(CIdAccountRegistrationMethod.Email));
            // e.g. two spaces in the e-mail field give Required, while a password of spaces is
            // accepted.
            Errors[nameof(EmailOrCtid)] = string.IsNullOrWhiteSpace(EmailOrCtid) ? "Required" : null;
            Errors[nameof(Password)] = string.IsNullOrEmpty(Password) ? "Required" : null;
            if (Errors.HasErrors)
            {
                return;
            }

            CIdCredentialsAuthenticationResult result =
                await ConnectionManagerFactory.Create().SignInWithCredentials(EmailOrCtid.Trim(), Password, IsKeepMeLoggedInSelected);
            TrackSucceeded(result, userId => new LoggedInAnalyticEvent(userId, CIdAccountRegistrationMethod.Email.ToString()));
            ShowResult(result, nameof(Password));
        }
    }
}
