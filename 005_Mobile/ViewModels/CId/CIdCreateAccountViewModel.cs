/*
 * Runs the e-mail sign-up: it checks the e-mail and password locally, sends them to the connection
 * manager, and lets the base class save the session and open the trading app or show the server's
 * error under the e-mail field. Sign-ups always keep the user logged in. Opening the screen is
 * reported to analytics with a flag that tells whether it is the first opening in this process.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Ctid;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// The identity service's sign-up screen: e-mail and password of the new account.
    /// </summary>
    public class CIdCreateAccountViewModel : CIdAuthenticationViewModelBase
    {
        /// <summary>
        /// Static, so shared by every instance: the first construction reports true, every later
        /// one false, until the process restarts.
        /// </summary>
        private static bool _wasOpened;
        private string _emailOrMiriNexId;

        public CIdCreateAccountViewModel(CIdAuthenticationServices services)
            : base(services)
        {
            IsPrivacyPolicyTextVisible = services.BuildConfiguration.AgreementNeedConfirm;
            SignUpCommand = CreateRequestCommand(SignUpAsync);
            // Opens the log-in screen with NavigateAsRoot, as the log-in screen opens this one.
            ShowCIdLogInViewCommand = new MobileCommand(services.NavigationService.NavigateAsRoot<CIdLoginViewModel>);
            services.AnalyticService.Track(new RegWindowOpenedAnalyticEvent(!_wasOpened, bool.FalseString));
            _wasOpened = true;
        }

        public override string AnalyticScreenId => "Sign up";

        public string EmailOrMiriNexId
        {
            get => _emailOrMiriNexId;
            set
            {
                if (SetProperty(ref _emailOrMiriNexId, value))
                {
                    Errors[nameof(EmailOrMiriNexId)] = null;
                }
            }
        }

        public bool IsPrivacyPolicyTextVisible { get; }

        public IMobileCommand SignUpCommand { get; }

        public IMobileCommand ShowCIdLogInViewCommand { get; }

        /// <summary>A new account stays signed in, like the sign-up itself.</summary>
        protected override bool KeepLoggedIn => true;

        protected override IAnalyticEvent Clicked(CIdAccountRegistrationMethod method)
        {
            return new SignUpClickedAnalyticEvent(method, bool.FalseString);
        }

        private async Task SignUpAsync()
        {
            AnalyticService.Track(Clicked(CIdAccountRegistrationMethod.Email));
            // Both checks run before returning so every field error shows at once; e.g. abc fails
            // for lacking @, while a@b passes this check.
            Errors[nameof(EmailOrMiriNexId)] = string.IsNullOrWhiteSpace(EmailOrMiriNexId) || !EmailOrMiriNexId.Contains('@')
                ? "Enter an e-mail address"
                : null;
            // IsNullOrEmpty, not IsNullOrWhiteSpace: a password of spaces passes and is sent
            // unchanged.
            Errors[nameof(Password)] = string.IsNullOrEmpty(Password) ? "Required" : null;
            if (Errors.HasErrors)
            {
                return;
            }

            // Only the e-mail is trimmed; the password goes as typed.
            CIdSignUpResult result = await ConnectionManagerFactory.Create().SignUp(EmailOrMiriNexId.Trim(), Password, KeepLoggedIn);
            TrackSucceeded(result, userId => new CtidCreatedAnalyticEvent(userId, CIdAccountRegistrationMethod.Email.ToString()));
            // Server errors go under the e-mail field here, while the log-in screen puts them
            // under the password.
            ShowResult(result, nameof(EmailOrMiriNexId));
        }
    }
}
