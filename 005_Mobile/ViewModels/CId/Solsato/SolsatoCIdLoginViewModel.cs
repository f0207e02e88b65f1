using System;
using System.Threading.Tasks;
using Common.Domain.CId.Authentication;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// The log-in form of the Solsato screen; "create a new account" turns the screen to its sign-up form.
    /// </summary>
    public class SolsatoCIdLoginViewModel : CIdAuthenticationViewModelBase, ISolsatoCIdLoginViewModel
    {
        private string _emailOrCtid;
        private bool _isKeepMeLoggedInSelected = true;

        public SolsatoCIdLoginViewModel(CIdAuthenticationServices services, Action showCreateAccount)
            : base(services)
        {
            LoginCommand = CreateRequestCommand(LoginAsync);
            ShowHubCreateAccountViewCommand = new MobileCommand(showCreateAccount);
            ForgotPasswordCommand = new MobileCommand(services.NavigationService.Navigate<IForgotPasswordDialogViewModel>);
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
