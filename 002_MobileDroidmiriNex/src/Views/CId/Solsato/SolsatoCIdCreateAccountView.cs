/*
 * Renders an account-creation form as a bindable Android view for
 * ISolsatoCIdCreateAccountViewModel. It has email-or-id, password and phone inputs, a sign-up
 * button, a log-in link and Google and Facebook sign-in buttons. CreateBindings ties the inputs to
 * view model properties and the buttons to commands, and Localize fills the hints and labels. Each
 * provider has two candidate buttons of different control types, and both methods null-check each
 * one before use. Controls are looked up through FindViewById on every property read.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Solsato;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    /// <summary>
    /// Registers the class with the Android runtime under this Java name, which lets layout XML
    /// refer to the view by it.
    /// </summary>
    [Register("mirinex.SolsatoCIdCreateAccountView")]
    public class SolsatoCIdCreateAccountView : BindableView<SolsatoCIdCreateAccountView, ISolsatoCIdCreateAccountViewModel>
    {
        #region Constructors

        /// <summary>
        /// This constructor creates the view from code and forwards a null attribute set.
        /// </summary>
        [JetBrains.Annotations.UsedImplicitly]
        public SolsatoCIdCreateAccountView(Context context): base(context, null)
        {
        }

        /// <summary>
        /// Android uses this constructor when it inflates the view from XML, and it passes the
        /// declared attributes to the base.
        /// </summary>
        [JetBrains.Annotations.UsedImplicitly]
        public SolsatoCIdCreateAccountView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        #endregion

        #region Properties

        protected override int LayoutId => 2131427635;

        #endregion

        #region Methods

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SolsatoCIdCreateAccountView, ISolsatoCIdCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindTextWithValidation(EmailOrMiriNexIdDecoratedEditText, vm => vm.EmailOrMiriNexId);
            bindingSet.BindTextWithValidation(PasswordDecoratedEditText, vm => vm.Password);
            // The phone field gets two bindings from one chain: its text with validation, and its
            // DefaultPhoneCode property fed from the view model's DefaultPhoneCode.
            bindingSet.BindTextWithValidation(PhoneDecoratedEditText, vm => vm.PhoneNumber)
                .BindProperty(PhoneDecoratedEditText, v => v.DefaultPhoneCode, vm => vm.DefaultPhoneCode);
            
            bindingSet.BindClickAndEnability(LogInHyperlink, vm => vm.ShowCIdLogInViewCommand);
            bindingSet.BindClickAndEnability(SignUpButton, vm => vm.SignUpCommand);

            // Google and Facebook each have a 21Api and a 19Api button, and whichever ones exist
            // are bound. If both are present, both run the same command; if neither is present,
            // that provider has no bound button.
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
        }

        protected override void Localize()
        {
            base.Localize();

            // The first field binds to EmailOrMiriNexId but its hint says only e-mail.
            EmailOrMiriNexIdDecoratedEditText.Hint = MobileStrings.Email;
            LogInHyperlink.Text = MobileStrings.CTID_AlreadyHaveAnAccount;
            if (LoginWithGoogleButtonOn21Api != null)
            {
                // Provider names are set as fixed literals, not taken from MobileStrings, so they
                // read the same in every language.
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
            
            PasswordDecoratedEditText.Hint = MobileStrings.Password;
            PhoneDecoratedEditText.Hint = MobileStrings.PhoneNumber;
            OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
            SignUpButton.Text = MobileStrings.CreateAccount;
            PrivacyPolicyTextView.Text = MobileStrings.CIdAuthorizationCreateAccountView_YouAcknowledgeUnderstandAndAccept;
        }

        #endregion

        #region Bindings

        /// <summary>
        /// Several controls in this region are found by literal integer ids, while the social
        /// buttons use Resource.Id constants.
        /// </summary>
        SolsatoLoginDecoratedEditText EmailOrMiriNexIdDecoratedEditText => FindViewById<SolsatoLoginDecoratedEditText>(2131231470);
        
        SolsatoLoginDecoratedEditText PasswordDecoratedEditText => FindViewById<SolsatoLoginDecoratedEditText>(2131231486);
        
        SolsatoPhoneDecoratedEditText PhoneDecoratedEditText => FindViewById<SolsatoPhoneDecoratedEditText>(2131231487);
        
        /// <summary>
        /// The null checks in CreateBindings and Localize treat each of these four lookups as
        /// optional.
        /// </summary>
        Android.Widget.Button LoginWithFacebookButtonOn21Api => FindViewById<Android.Widget.Button>(Resource.Id.LoginWithFacebookButton21Api);

        Android.Widget.Button LoginWithGoogleButtonOn21Api => FindViewById<Android.Widget.Button>(Resource.Id.LoginWithGoogleButton21Api);

        DrawableImageAndTextButton LoginWithFacebookButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.LoginWithFacebookButton19Api);
        
        DrawableImageAndTextButton LoginWithGoogleButtonOn19Api => FindViewById<DrawableImageAndTextButton>(Resource.Id.LoginWithGoogleButton19Api);

        HyperlinkView LogInHyperlink => FindViewById<HyperlinkView>(2131231471);
        
        Android.Widget.Button SignUpButton => FindViewById<Android.Widget.Button>(2131231490);
        
        TextView OrContinueWithTextView => FindViewById<TextView>(2131231483);
        
        TextView PrivacyPolicyTextView => FindViewById<TextView>(2131231488);

        #endregion

    }
}
