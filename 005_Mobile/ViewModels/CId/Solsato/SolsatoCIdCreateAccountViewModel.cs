/*
 * Runs the sign-up form of the shared Solsato screen: it checks e-mail, password and phone
 * locally, then signs up with the e-mail and password through the connection manager and lets the
 * base class save the session and open the trading app, or show the server's error under the
 * e-mail field. Its log-in link is a callback from the host that flips which form is visible.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Authentication;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// The sign-up form of the Solsato screen: e-mail, password and phone; "log in" turns the screen to its log-in form.
    /// </summary>
    public class SolsatoCIdCreateAccountViewModel : CIdAuthenticationViewModelBase, ISolsatoCIdCreateAccountViewModel
    {
        private string _emailOrMiriNexId;
        private string _phoneNumber;

        public SolsatoCIdCreateAccountViewModel(CIdAuthenticationServices services, Action showLogin, string defaultPhoneCode)
            : base(services)
        {
            // Stored only for the view to show; the validation below does not use it.
            DefaultPhoneCode = defaultPhoneCode;
            SignUpCommand = CreateRequestCommand(SignUpAsync);
            ShowCIdLogInViewCommand = new MobileCommand(showLogin);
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

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (SetProperty(ref _phoneNumber, value))
                {
                    Errors[nameof(PhoneNumber)] = null;
                }
            }
        }

        public string DefaultPhoneCode { get; }

        public IMobileCommand SignUpCommand { get; }

        public IMobileCommand ShowCIdLogInViewCommand { get; }

        /// <summary>
        /// Always true: a new account stays signed in.
        /// </summary>
        protected override bool KeepLoggedIn => true;

        private async Task SignUpAsync()
        {
            // e.g. name.example.org without @ gets the e-mail error.
            Errors[nameof(EmailOrMiriNexId)] = string.IsNullOrWhiteSpace(EmailOrMiriNexId) || !EmailOrMiriNexId.Contains('@')
                ? "Enter an e-mail address"
                : null;
            Errors[nameof(Password)] = string.IsNullOrEmpty(Password) ? "Required" : null;
            // Counts digits only, so spaces and symbols are ignored; e.g. 12-34 has four digits
            // and fails, while 12-345 has five and passes.
            Errors[nameof(PhoneNumber)] = string.IsNullOrWhiteSpace(PhoneNumber) || PhoneNumber.Count(char.IsDigit) < 5
                ? "Enter a phone number"
                : null;
            // All three checks run first so every bad field shows its error together.
            if (Errors.HasErrors)
            {
                return;
            }

            CIdSignUpResult result = await ConnectionManagerFactory.Create().SignUp(EmailOrMiriNexId.Trim(), Password, KeepLoggedIn);
            ShowResult(result, nameof(EmailOrMiriNexId));
        }
    }
}
