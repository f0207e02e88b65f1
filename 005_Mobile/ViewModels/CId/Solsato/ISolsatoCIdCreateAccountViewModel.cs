/*
 * What the Solsato sign-up form binds to: e-mail, password and phone fields with validation
 * errors, a default phone code, the language picker, the sign-up and social commands, and the
 * switch to log-in.
 */
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdCreateAccountViewModel : IViewModelWithValidation
    {
        string EmailOrMiriNexId { get; set; }

        string Password { get; set; }

        string PhoneNumber { get; set; }

        string DefaultPhoneCode { get; }

        ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }

        IMobileCommand ShowCIdLogInViewCommand { get; }

        IMobileCommand SignUpCommand { get; }

        IMobileCommand LoginWithGoogleCommand { get; }

        IMobileCommand LoginWithFacebookCommand { get; }
    }
}
