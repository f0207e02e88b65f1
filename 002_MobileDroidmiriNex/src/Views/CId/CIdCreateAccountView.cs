/*
 * Builds the full-screen sign-up form as a fragment over CIdCreateAccountViewModel. Each control
 * is a property that looks itself up by resource id on every access, so nothing is cached and each
 * lookup reads the current view tree. CreateBindings wires those controls to view model text,
 * commands and visibility flags, and Localize sets their labels and hints. Both overrides call
 * their base first and then touch only controls from LayoutId, so they depend on that layout
 * already being inflated when they run.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.CId;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;
using Android.Content.Res;
using Android.Util;
using Java.Lang;
using Mobile.ViewModels;
using AndroidX.SwipeRefreshLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Controls;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using Mobile.LocalizedStrings;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.CId
{
	/// <summary>
	/// Supplies only the layout, control lookups, bindings and texts; the lifecycle and binding set
	/// come from BaseFullScreenFragment.
	/// </summary>
	public class CIdCreateAccountView : BaseFullScreenFragment<CIdCreateAccountViewModel>
	{
		#region Fields

		/// <summary>
		/// Every resource id looked up below belongs to this layout, so renaming an id there means
		/// updating the matching property here.
		/// </summary>
		protected override int LayoutId => Resource.Layout.CidCreateAccountFragment;

		private TextView ProductNameTextView => FindViewById<TextView>(Resource.Id.cIdCreateAccountProductNameTextView);

		/// <summary>
		/// Despite the email-or-ID naming, the hint set in Localize asks only for an email.
		/// </summary>
		private DecoratedEditTextWithCustomIcon EmailOrMiriNexIdDecoratedEditText => FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.cIdCreateAccountEmailCtidDecoratedEditText);

		private DecoratedEditTextWithCustomIcon PasswordDecoratedEditText =>
			FindViewById<DecoratedEditTextWithCustomIcon>(Resource.Id.cIdCreateAccountPasswordDecoratedEditText);

		private DrawableImageAndTextButton SignUpWithGoogleButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.signUpWithGoogleButton);
		
		private DrawableImageAndTextButton SignUpWithFacebookButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.signUpWithFacebookButton);

		private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.cIdCreateAccountLogoImageView);

		private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.cIdCreateAccountOrContinueWithTextView);

		private TextView PrivacyPolicyTextView => FindViewById<TextView>(Resource.Id.cIdCreateAccountPrivacyPolicyTextView);

		private Button SignUpButton => FindViewById<Button>(Resource.Id.cIdCreateAccountSignUpButton);

		private HyperlinkView LogInHyperlink => FindViewById<HyperlinkView>(Resource.Id.cIdCreateAccountLogInHyperlink);

		private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.cIdCreateAccountSelectLanguageControl);

		/// <summary>
		/// Wraps the social sign-up buttons and is hidden as a whole through IsSocialAuthEnabled,
		/// while each button inside also has its own flag.
		/// </summary>
		private FrameLayout SocialButtonsContainer => FindViewById<FrameLayout>(Resource.Id.cIdCreateAccountsSocialButtonsContainer);

		#endregion

		#region Methods

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<CIdCreateAccountViewModel>, CIdCreateAccountViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The language picker gets its own view model as data context instead of single
			// property bindings.
			bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);
			bindingSet.BindText(ProductNameTextView, vm => vm.ProductName);
			// The two editable inputs go through BindTextWithValidation rather than the plain
			// BindText used for the product name.
			bindingSet.BindTextWithValidation(EmailOrMiriNexIdDecoratedEditText, vm => vm.EmailOrMiriNexId);
			bindingSet.BindTextWithValidation(PasswordDecoratedEditText, vm => vm.Password);
			
			bindingSet.BindClickAndEnability(LogInHyperlink, vm => vm.ShowCIdLogInViewCommand);
			bindingSet.BindClickAndEnability(SignUpButton, vm => vm.SignUpCommand);
			bindingSet.BindClickAndEnability(SignUpWithGoogleButton, vm => vm.LoginWithGoogleCommand);
			// A provider button shows only when its own flag and the container's
			// IsSocialAuthEnabled both allow it, because a hidden parent also hides its children.
			bindingSet.BindVisibility(SignUpWithGoogleButton, model => model.IsGoogleAuthEnabled);
			bindingSet.BindClickAndEnability(SignUpWithFacebookButton, vm => vm.LoginWithFacebookCommand);
			bindingSet.BindVisibility(SignUpWithFacebookButton, model => model.IsFacebookAuthEnabled);
			// Tapping the logo runs the troubleshooting command; the image has no other binding.
			bindingSet.BindClickAndEnability(LogoImageView,  vm => vm.TroubleshootingClickCommand);
			bindingSet.BindVisibility(PrivacyPolicyTextView, vm => vm.IsPrivacyPolicyTextVisible);
			bindingSet.BindVisibility(SocialButtonsContainer, vm => vm.IsSocialAuthEnabled);
			// The divider text shares the container's flag, so it never shows without the social
			// buttons area.
			bindingSet.BindVisibility(OrContinueWithTextView, vm => vm.IsSocialAuthEnabled);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			// The configured ID name is passed to Format, so the product name in these labels
			// follows the build configuration rather than the string table.
			SignUpButton.Text = MobileStrings.CTID_Create_0.Format(DroidBuildConfiguration.Instance.MiriNexIdName);
			EmailOrMiriNexIdDecoratedEditText.Hint = MobileStrings.CTID_EnterYourEmail;
			LogInHyperlink.Text = MobileStrings.CTID_AlreadyHave_0.Format(DroidBuildConfiguration.Instance.MiriNexIdName);
			PasswordDecoratedEditText.Hint = MobileStrings.CTID_EnterYourPassword;
			OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
			// Provider names are fixed literals and stay the same in every language.
			SignUpWithGoogleButton.Text = "Google";
			SignUpWithFacebookButton.Text = "Facebook";
			PrivacyPolicyTextView.Text = MobileStrings.CIdCreateAccountView_YouAcknowledgeUnderstandAndAccept;
		}

		#endregion
	}
}
