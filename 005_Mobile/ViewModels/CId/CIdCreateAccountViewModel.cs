using System.Threading.Tasks;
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
        private string _emailOrMiriNexId;

        public CIdCreateAccountViewModel(CIdAuthenticationServices services)
            : base(services)
        {
            IsPrivacyPolicyTextVisible = services.BuildConfiguration.AgreementNeedConfirm;
            SignUpCommand = CreateRequestCommand(SignUpAsync);
            ShowCIdLogInViewCommand = new MobileCommand(services.NavigationService.NavigateAsRoot<CIdLoginViewModel>);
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

        private async Task SignUpAsync()
        {
            Errors[nameof(EmailOrMiriNexId)] = string.IsNullOrWhiteSpace(EmailOrMiriNexId) || !EmailOrMiriNexId.Contains('@')
                ? "Enter an e-mail address"
                : null;
            Errors[nameof(Password)] = string.IsNullOrEmpty(Password) ? "Required" : null;
            if (Errors.HasErrors)
            {
                return;
            }

            CIdSignUpResult result = await ConnectionManagerFactory.Create().SignUp(EmailOrMiriNexId.Trim(), Password, KeepLoggedIn);
            ShowResult(result, nameof(EmailOrMiriNexId));
        }
    }
}
