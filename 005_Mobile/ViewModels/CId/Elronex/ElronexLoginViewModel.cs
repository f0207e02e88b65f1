/*
 * Runs log-in with e-mail or account id and password, with a remember-password choice on by
 * default that is sent to the server and also decides, through KeepLoggedIn, whether ShowResult
 * saves the token. Validation, the busy lock and the result handling come from the shared base
 * class. Forgotten passwords go to the reset screen, and both account links open the sign-up
 * screen over this one.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId.Elronex
{
    /// <summary>
    /// Elronex's log-in screen: e-mail or account id, password, "remember password", and the ways to a new account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ElronexLoginViewModel))]
    public class ElronexLoginViewModel : CIdAuthenticationViewModelBase
    {
        private string _emailOrCtid;
        /// <summary>
        /// True by default, so the account is remembered unless the user unticks it.
        /// </summary>
        private bool _rememberPassword = true;

        public ElronexLoginViewModel(CIdAuthenticationServices services)
            : base(services)
        {
            LoginCommand = CreateRequestCommand(LoginAsync);
            ForgotPasswordCommand = new MobileCommand(services.NavigationService.Navigate<ElronexResetPasswordViewModel>);
            CreateDemoAccountCommand = new MobileCommand(services.NavigationService.Navigate<CIdCreateAccountViewModel>);
            CreateLiveAccountCommand = new MobileCommand(services.NavigationService.Navigate<CIdCreateAccountViewModel>);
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

        public bool RememberPassword
        {
            get => _rememberPassword;
            set => SetProperty(ref _rememberPassword, value);
        }

        public IMobileCommand LoginCommand { get; }

        public IMobileCommand ForgotPasswordCommand { get; }

        public IMobileCommand CreateDemoAccountCommand { get; }

        public IMobileCommand CreateLiveAccountCommand { get; }

        protected override bool KeepLoggedIn => RememberPassword;

        private async Task LoginAsync()
        {
            // Both fields are checked before returning so each shows its own error; e.g. a blank
            // id and an empty password mark both fields.
            Errors[nameof(EmailOrCtid)] = string.IsNullOrWhiteSpace(EmailOrCtid) ? "Required" : null;
            Errors[nameof(Password)] = string.IsNullOrEmpty(Password) ? "Required" : null;
            if (Errors.HasErrors)
            {
                return;
            }

            CIdCredentialsAuthenticationResult result =
                await ConnectionManagerFactory.Create().SignInWithCredentials(EmailOrCtid.Trim(), Password, RememberPassword);
            // Server errors appear under the password field.
            ShowResult(result, nameof(Password));
        }
    }
}
