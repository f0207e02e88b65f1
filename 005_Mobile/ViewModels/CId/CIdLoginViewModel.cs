using System.Threading.Tasks;
using Common.Domain.CId.Authentication;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// The identity service's log-in screen: e-mail or account id, password and "keep me logged in".
    /// </summary>
    public class CIdLoginViewModel : CIdAuthenticationViewModelBase
    {
        private readonly INavigationService _navigationService;
        private string _emailOrCtid;
        private bool _isKeepMeLoggedInSelected = true;

        public CIdLoginViewModel(CIdAuthenticationServices services)
            : base(services)
        {
            _navigationService = services.NavigationService;
            LoginCommand = CreateRequestCommand(LoginAsync);
            ShowHubCreateAccountViewCommand = new MobileCommand(_navigationService.NavigateAsRoot<CIdCreateAccountViewModel>);
            ForgotPasswordCommand = new MobileCommand(_navigationService.Navigate<IForgotPasswordDialogViewModel>);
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
            Errors[nameof(EmailOrCtid)] = string.IsNullOrWhiteSpace(EmailOrCtid) ? "Required" : null;
            Errors[nameof(Password)] = string.IsNullOrEmpty(Password) ? "Required" : null;
            if (Errors.HasErrors)
            {
                return;
            }

            CIdCredentialsAuthenticationResult result =
                await ConnectionManagerFactory.Create().SignInWithCredentials(EmailOrCtid.Trim(), Password, IsKeepMeLoggedInSelected);
            ShowResult(result, nameof(Password));
        }
    }
}
