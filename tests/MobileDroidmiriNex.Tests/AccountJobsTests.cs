/*
 * Runs account jobs against the app on a device by tapping and typing into controls found by id or
 * text. Results are read from screen dumps, where a control appears as "#id \"text\"". Every test
 * starts with SignUp, which first signs out any session left on the screen and then registers a
 * new address with a fixed password. Every test ends with SignOut, so the next one starts on the
 * sign-in screen. WaitForScreen returns the dump once it contains the given marker, which lets
 * tests assert on text that shows up later.
 */
using System.Text.RegularExpressions;
using Android.App;
using Xunit;

namespace MobileDroidmiriNex.Tests
{
    /// <summary>
    /// The sign-in, sign-up, trading accounts and settings jobs, each run from the sign-in screen on the app's own
    /// screens and signed out at its end.
    /// </summary>
    public partial class StartTests
    {
        /// <summary>
        /// Registers a new user from the sign-in screen and waits until the trading screen's
        /// "Positions" label shows.
        /// </summary>
        private static void SignUp(string email)
        {
            StartApp();
            Device.WaitIdle(10000);
            // If the sign-in button is missing, a session from an earlier run is still open, so it
            // is signed out first.
            if (!Device.DumpScreen().Contains("cIdLoginLoginButton"))
            {
                Assert.True(Device.Tap("Sign out"));
                WaitForScreen("cIdLoginLoginButton");
            }

            Assert.True(Device.Tap("cIdLoginCreateANewAccountHyperlink"));
            WaitForScreen("cIdCreateAccountSignUpButton");
            Assert.True(Device.TypeText("cIdCreateAccountEmailCtidDecoratedEditText", email));
            Assert.True(Device.TypeText("cIdCreateAccountPasswordDecoratedEditText", "Secret123!"));
            Assert.True(Device.Tap("cIdCreateAccountSignUpButton"));
            // The quotes around Positions match only the visible label, not an id.
            WaitForScreen("\"Positions\"");
        }

        private static void SignOut()
        {
            Assert.True(Device.Tap("Sign out"));
            WaitForScreen("cIdLoginLoginButton");
        }

        [Fact]
        public void AWrongPasswordIsRefusedAGoogleCancelLeavesTheSignInScreenUsableAndTheRightOneSignsIn()
        {
            SignUp("again@example.com");
            SignOut();

            // Signs in again with the address that was just registered but the wrong password.
            Assert.True(Device.TypeText("cIdLoginEmailCtidDecoratedEditText", "again@example.com"));
            Assert.True(Device.TypeText("cIdLoginPasswordEditText", "Wrong123!"));
            Assert.True(Device.Tap("cIdLoginLoginButton"));
            // The refusal shows up as an error on the input field.
            Assert.Contains("textinput_error", WaitForScreen("textinput_error"));

            Assert.True(Device.Tap("signUpWithGoogleButton"));
            Device.WaitIdle(2000);
            // Carriage returns are stripped so that the "\n" in the expected line matches whatever
            // line endings the dump has. The login button still showing means that leaving the
            // signUpWithGoogleButton flow returned to the sign-in screen.
            Assert.Contains("#cIdLoginLoginButton \"Log in\"\n", Device.DumpScreen().Replace("\r", string.Empty));

            // Only the password is typed again, so the email entered earlier must still be in its
            // field.
            Assert.True(Device.TypeText("cIdLoginPasswordEditText", "Secret123!"));
            Assert.True(Device.Tap("cIdLoginLoginButton"));
            Assert.Contains("\"Positions\"", WaitForScreen("\"Positions\""));
            SignOut();
        }

        [Fact]
        public void AfterASignUpTheDrawerHeaderShowsTheUsersIdNameAndEmailAndActivationAsksForTheDetails()
        {
            SignUp("header@example.com");

            var screen = WaitForScreen("\"header@example.com\"");
            // The id shown in the header must be all digits.
            Assert.Matches("#NavigationHeader_CTraderId \"\\d+\"", screen);
            // The shown user name is the part of the sign-up address before the at sign.
            Assert.Contains("#NavigationHeader_Username \"header\"", screen);
            Assert.Contains("#NavigationHeader_Header \"header@example.com\"", screen);

            Assert.True(Device.Tap("Identity verification"));
            Assert.Contains("\"Personal details\"", WaitForScreen("\"Personal details\""));
            Assert.True(Device.Tap("activateAccountView_continueOrActivateButton"));
            // Continuing with the details still empty marks the fields as required.
            Assert.Contains("\"Required\"", WaitForScreen("\"Required\""));
            SignOut();
        }

        [Fact]
        public void ANewUserCreatesADemoAndALiveAccountAndSwitchesBetweenThemInTheHeader()
        {
            SignUp("accounts@example.com");

            Assert.True(Device.Tap("openDemoAccountButton"));
            WaitForScreen("depositSpinner");
            // Clearing the deposit field makes account creation fail with "Enter a deposit".
            Assert.True(Device.TypeText("DecoratedEditTextNumericControl", string.Empty));
            Assert.True(Device.Tap("createAccountButton"));
            Assert.Contains("\"Enter a deposit\"", WaitForScreen("\"Enter a deposit\""));
            Assert.True(Device.TypeText("DecoratedEditTextNumericControl", "5000"));
            Assert.True(Device.Tap("createAccountButton"));
            // A deposit of 5000 shows as the balance with a thousands separator, two decimals and
            // the USD currency.
            Assert.Contains("#BalanceValue \"5,000.00 USD\"", WaitForScreen("#BalanceValue \"5,000.00 USD\""));

            Assert.True(Device.Tap("NavigationHeader_Username"));
            WaitForScreen("NewLiveAccountItemView");
            Assert.True(Device.Tap("New live account"));
            WaitForScreen("liveAccountFormView");
            // The live account form is submitted as it is, and the list of new live accounts comes
            // back.
            Assert.True(Device.Tap("createAccountButton"));
            WaitForScreen("NewLiveAccountItemView");
            Device.Back();

            Assert.True(Device.Tap("NavigationHeader_LinkedAccounts"));
            // Takes the first linked login that starts with "Live " and taps it to switch
            // accounts.
            var live = Regex.Match(WaitForScreen("\"Live "), "#LinkedTraderAccountLogin \"(Live [^\"]+)\"").Groups[1].Value;
            Assert.True(Device.Tap(live));
            // The live account starts with a balance of zero.
            var screen = WaitForScreen("#BalanceValue \"0.00 USD\"");
            Assert.Contains("#linkedAccountHeaderView_traderLogin \"Live ", screen);
            Assert.Contains("#BalanceValue \"0.00 USD\"", screen);

            Assert.True(Device.Tap("Blotter"));
            // The blotter's newest entry is the live account creation, with a time and the
            // account-created icon.
            Assert.Matches("#title_tv \"New live account\"\\s+TextView #time_tv \"[^\"]*\"\\s+ImageView #account_created_imageView \"@blotter_account_created\"\\s",
                WaitForScreen("#title_tv \"New live account\""));
            SignOut();
        }

        [Fact]
        public void TheAssetsSettingsTabListsItsAssetClasses()
        {
            SignUp("settings@example.com");

            Assert.True(Device.Tap("Settings"));
            WaitForScreen("\"Assets\"");
            Assert.True(Device.Tap("Assets"));
            // The Assets tab lists its asset classes by name, including Forex and Crypto.
            var screen = WaitForScreen("#NameTextView \"Forex\"");
            Assert.Contains("#NameTextView \"Forex\"", screen);
            Assert.Contains("#NameTextView \"Crypto\"", screen);
            SignOut();
        }
    }
}
