/*
 * What the Solsato log-in form binds to: credentials, the keep-logged-in choice, validation errors
 * and commands for log-in, social sign-in, sign-up, forgotten password and the troubleshooting
 * tap.
 */
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdLoginViewModel : IViewModelWithValidation
    {
        string EmailOrCtid { get; set; }

        string Password { get; set; }

        bool IsKeepMeLoggedInSelected { get; set; }

        IMobileCommand LoginCommand { get; }

        IMobileCommand ShowHubCreateAccountViewCommand { get; }

        IMobileCommand LoginWithGoogleCommand { get; }

        IMobileCommand LoginWithFacebookCommand { get; }

        IMobileCommand ForgotPasswordCommand { get; }

        IMobileCommand TroubleshootingClickCommand { get; }
    }
}
