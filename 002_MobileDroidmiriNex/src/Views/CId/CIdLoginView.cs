/*
 * Builds the full-screen log-in form as a fragment over CIdLoginViewModel, with the same shape as
 * the sign-up fragment. Controls are resource-id lookups repeated on each access. CreateBindings
 * connects them to view model fields, commands and flags, and Localize sets labels and hints.
 * OnLayoutResume adds one step after the base resume: it forces the forgot-password link to a
 * fixed size. The two screens reach each other only through commands: the create-account link is
 * bound here, and the log-in link on the sign-up screen.
 */
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AsyncLayoutInflater.View;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Text;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Java.Lang;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.ViewModels;
using Mobile.Infrastructure;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.CId;
using MvvmCross.Binding.BindingContext;
using Android.Graphics.Drawables;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using AndroidX.Core.Content;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Views.CId
{
	/// <summary>
	/// Adds a keep-me-logged-in checkbox and a forgot-password link to the sign-up screen's set of
	/// controls and holds no state of its own.
	/// </summary>
	public class CIdLoginView : BaseFullScreenFragment<CIdLoginViewModel>
	{
		#region Fields

		protected override int LayoutId => Resource.Layout.CidLoginFragment;
		
		private TextView ProductNameTextView => FindViewById<TextView>(Resource.Id.cIdLoginProductNameTextView);
		private DecoratedEditTextWithCustomIcon EmailOrMiriNexIdDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.cIdLoginEmailCtidDecoratedEditText);
		private DecoratedEditTextWithCustomIcon PasswordDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.cIdLoginPasswordEditText);
		/// <summary>
		/// These look up signUpWithGoogleButton and signUpWithFacebookButton, the same ids the
		/// sign-up screen uses, so renaming those ids affects both fragments.
		/// </summary>
		private DrawableImageAndTextButton LoginWithGoogleButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.signUpWithGoogleButton);
		private DrawableImageAndTextButton LoginWithFacebookButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.signUpWithFacebookButton);
		private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.cIdLoginLogoImageView);
		private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.cIdLoginOrContinueWithTextView);
		private CheckBox KeepMeLoggedInCheckBox => FindViewById<CheckBox>(Resource.Id.cIdLoginKeepMeLoggedInCheckBox);
		private HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(Resource.Id.cIdLoginForgotPasswordHyperlink);
		private Button LoginButton => FindViewById<Button>(Resource.Id.cIdLoginLoginButton);
		private HyperlinkView CreateANewAccountHyperlinkView => FindViewById<HyperlinkView>(Resource.Id.cIdLoginCreateANewAccountHyperlink);
		private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.cIdLoginSelectLanguageControl);
		/// <summary>
		/// As on the sign-up screen, this container and each provider button have separate
		/// visibility flags, and a button shows only when both allow it.
		/// </summary>
		private FrameLayout SocialButtonsContainer => FindViewById<FrameLayout>(Resource.Id.cIdLoginSocialButtonsContainer);
		
		#endregion

		#region Methods

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<CIdLoginViewModel>, CIdLoginViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The property here is EmailOrCtid, while the sign-up screen binds EmailOrMiriNexId,
			// so a rename must be checked against each view model separately.
			bindingSet.BindTextWithValidation(EmailOrMiriNexIdDecoratedEditText, model => model.EmailOrCtid);
			// Only the email-or-ID and password inputs use the validation-aware text binding; the
			// checkbox and product name use plain bindings.
			bindingSet.BindTextWithValidation(PasswordDecoratedEditText, model => model.Password);
			// The checkbox state is kept in IsKeepMeLoggedInSelected, so the view model, not this
			// view, decides what the choice does at log-in.
			bindingSet.BindChecked(KeepMeLoggedInCheckBox, vm => vm.IsKeepMeLoggedInSelected);
			bindingSet.BindText(ProductNameTextView, vm => vm.ProductName);
			bindingSet.BindClickAndEnability(LoginButton, vm => vm.LoginCommand);
			// Although the command name mentions Hub, this is the link that Localize labels with
			// the create-account text.
			bindingSet.BindClickAndEnability(CreateANewAccountHyperlinkView, vm => vm.ShowHubCreateAccountViewCommand);
			bindingSet.BindClickAndEnability(ForgotPasswordHyperlink, vm => vm.ForgotPasswordCommand);
			bindingSet.BindClickAndEnability(LoginWithGoogleButton, vm => vm.LoginWithGoogleCommand);
			bindingSet.BindVisibility(LoginWithGoogleButton, model => model.IsGoogleAuthEnabled);
			bindingSet.BindClickAndEnability(LoginWithFacebookButton, vm => vm.LoginWithFacebookCommand);
			bindingSet.BindVisibility(LoginWithFacebookButton, model => model.IsFacebookAuthEnabled);
			// Tapping the logo runs the troubleshooting command, an entry point with no visible
			// label.
			bindingSet.BindClickAndEnability(LogoImageView,  vm => vm.TroubleshootingClickCommand);
			// The language picker receives its own view model as data context rather than
			// individual bindings.
			bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);
			bindingSet.BindVisibility(SocialButtonsContainer, vm => vm.IsSocialAuthEnabled);
			bindingSet.BindVisibility(OrContinueWithTextView, vm => vm.IsSocialAuthEnabled);
		}

		protected override void OnLayoutResume()
		{
			// Need to reset the ForgotPasswordHyperlink textSize to 14dp (otherwise it is 17f sp, because the global theme <item name="android:textSize">17sp</item> defines that value).
			// We don't want to change this value to be able to see the asterisk (mandatory fields) as bigger since text size is 17sp.
			base.OnLayoutResume();
			// Dip units follow screen density but not the user's font scale, unlike the theme's
			// sp, so the link stays 14 at any font setting. The call comes after the base resume,
			// so it is the last size applied on each resume.
			ForgotPasswordHyperlink.SetTextSize(ComplexUnitType.Dip, 14);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			// Unlike the sign-up hint, which asks only for an email, this hint also offers the ID,
			// matching the EmailOrCtid binding.
			EmailOrMiriNexIdDecoratedEditText.Hint = MobileStrings.CTID_EnterYourEmailOrCTID;
			// The configured ID name is passed to Format, so the link text follows the build
			// configuration.
			CreateANewAccountHyperlinkView.Text = MobileStrings.CTID_Create_0.Format(DroidBuildConfiguration.Instance.MiriNexIdName);
			PasswordDecoratedEditText.Hint = MobileStrings.CTID_EnterYourPassword;
			KeepMeLoggedInCheckBox.Text = MobileStrings.KeepMeLoggedIn;
			LoginButton.Text = MobileStrings.Log_In;
			OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
			// Provider names are fixed literals and are not localized, the same as on the sign-up
			// screen.
			LoginWithGoogleButton.Text = "Google";
			LoginWithFacebookButton.Text = "Facebook";
			ForgotPasswordHyperlink.Text = MobileStrings.ForgotPassword;
		}

		#endregion
	}
}
