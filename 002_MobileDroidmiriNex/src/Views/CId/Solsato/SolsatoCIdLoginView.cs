/*
 * Login form control bound to an ISolsatoCIdLoginViewModel, which SolsatoAuthenticationView
 * assigns as its DataContext during Prebind. It binds the email-or-id and password fields with
 * validation, the keep-me-logged-in checkbox, and the login, create-account and forgot-password
 * actions. Its layout may contain either of two variants of the social sign-in buttons, so each
 * variant is bound and labelled only when its view is found. Localize fills every visible text,
 * mostly from MobileStrings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Solsato;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    /// <summary>
    /// Registers the Java-side class name so layout XML can inflate this control by that name.
    /// </summary>
    [Register("ctrader.SolsatoCIdLoginView")]
    public class SolsatoCIdLoginView : BindableView<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel>
    {
        /// <summary>
        /// Each lookup repeats on every access; the four social button properties point at
        /// alternative layout variants, so some may be missing.
        /// </summary>
        private DecoratedEditTextWithCustomIcon EmailOrCTraderIdDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.emailOrCTIDDecoratedEditText);
        private DecoratedEditTextWithCustomIcon PasswordDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.passwordDecoratedEditText);
        private Button LoginWithFacebookButtonOn21Api => FindViewById<Button>(Resource.Id.loginWithFacebookButtonOn21Api);
        private Button LoginWithGoogleButtonOn21Api => FindViewById<Button>(Resource.Id.loginWithGoogleButtonOn21Api);
        private DrawableImageAndTextButton LoginWithFacebookButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.loginWithFacebookButtonOn19Api);
        private DrawableImageAndTextButton LoginWithGoogleButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.loginWithGoogleButtonOn19Api);
        private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.orContinueWithTextView);
        private HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.forgotPasswordTextView);
        private CheckBox KeepMeLoggedInCheckBox => FindViewById<CheckBox>(Resource.Id.keepMeLoggedInCheckBox);
        private Button LoginButton => FindViewById<Button>(Resource.Id.loginButton);
        private HyperlinkView CreateANewAccountHyperlinkView => FindViewById<HyperlinkView>(Resource.Id.createANewAccountHyperlink);

        /// <summary>
        /// Used when creating the control in code; it passes no attribute set to the base.
        /// </summary>
        public SolsatoCIdLoginView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Used by layout inflation, which supplies the XML attributes.
        /// </summary>
        public SolsatoCIdLoginView(Context context, [CanBeNull] IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.include_solsato_windows_login_form;

        /// <summary>
        /// Click-and-enability bindings attach each command and its enabled state to the matching
        /// control.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SolsatoCIdLoginView, ISolsatoCIdLoginViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindTextWithValidation(EmailOrCTraderIdDecoratedEditText, model => model.EmailOrCtid);
            bindingSet.BindTextWithValidation(PasswordDecoratedEditText, model => model.Password);
            bindingSet.BindChecked(KeepMeLoggedInCheckBox, model => model.IsKeepMeLoggedInSelected);
            bindingSet.BindClickAndEnability(LoginButton, vm => vm.LoginCommand);
            bindingSet.BindClickAndEnability(CreateANewAccountHyperlinkView, vm => vm.ShowHubCreateAccountViewCommand);
            // Both variants of a provider button bind to the same command; the null checks bind
            // only the variant that the inflated layout actually contains.
            if (LoginWithGoogleButtonOn21Api != null)
            {
                bindingSet.BindClickAndEnability(LoginWithGoogleButtonOn21Api, vm => vm.LoginWithGoogleCommand);
            }

            if (LoginWithGoogleButtonOn19Api != null)
            {
                bindingSet.BindClickAndEnability(LoginWithGoogleButtonOn19Api, vm => vm.LoginWithGoogleCommand);
            }

            if (LoginWithFacebookButtonOn21Api != null)
            {
                bindingSet.BindClickAndEnability(LoginWithFacebookButtonOn21Api, vm => vm.LoginWithFacebookCommand);
            }

            if (LoginWithFacebookButtonOn19Api != null)
            {
                bindingSet.BindClickAndEnability(LoginWithFacebookButtonOn19Api, vm => vm.LoginWithFacebookCommand);
            }

            bindingSet.BindClickAndEnability(ForgotPasswordHyperlink, vm => vm.ForgotPasswordCommand);
        }

        /// <summary>
        /// Hints and labels come from MobileStrings; the provider names are fixed literals and use
        /// the same presence checks as the bindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            EmailOrCTraderIdDecoratedEditText.Hint = MobileStrings.CTID_EnterYourEmailOrCTID;
            CreateANewAccountHyperlinkView.Text = MobileStrings.CreateAccount;
            PasswordDecoratedEditText.Hint = MobileStrings.CTID_EnterYourPassword;
            KeepMeLoggedInCheckBox.Text = MobileStrings.KeepMeLoggedIn;
            LoginButton.Text = MobileStrings.Log_In;
            OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
            if (LoginWithGoogleButtonOn21Api != null)
            {
                LoginWithGoogleButtonOn21Api.Text = "Google";
            }

            if (LoginWithGoogleButtonOn19Api != null)
            {
                LoginWithGoogleButtonOn19Api.Text = "Google";
            }

            if (LoginWithFacebookButtonOn21Api != null)
            {
                LoginWithFacebookButtonOn21Api.Text = "Facebook";
            }

            if (LoginWithFacebookButtonOn19Api != null)
            {
                LoginWithFacebookButtonOn19Api.Text = "Facebook";
            }

            ForgotPasswordHyperlink.Text = MobileStrings.ForgotPassword;
        }
    }
}
