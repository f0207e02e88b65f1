/*
 * Reusable block that shows email confirmation status. It has an information text, a button that
 * sends a confirmation link, and an error text. It binds directly to an
 * IEmailConfirmationViewModel, which the alerts tab passes in as this view's data context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	/// <summary>
	/// Register exposes the class to Java under the given name, which is the name layout XML must
	/// use to inflate it.
	/// </summary>
	[Register("ctrader.EmailConfirmationView")]
	public class EmailConfirmationView : BindableConstraintView<EmailConfirmationView, IEmailConfirmationViewModel>
	{
		#region View fields

		private TextView InformationTextView => FindViewById<TextView>(Resource.Id.informationText);
		private TextView ErrorMessageTextView => FindViewById<TextView>(Resource.Id.emailConfirmationErrorMessageText);
		private Button SendConfirmationLinkButton => FindViewById<Button>(Resource.Id.sendConfirmationLinkButton);

		#endregion

		#region Constructors

		/// <summary>
		/// The attribute set is optional, so the same constructor serves both creation from code
		/// and inflation from XML.
		/// </summary>
		public EmailConfirmationView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
		{
		}

		#endregion

		#region Base overrides

		protected override int LayoutId => Resource.Layout.droid_email_confirmation_view;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<EmailConfirmationView, IEmailConfirmationViewModel> bindingSet)
		{
			// The send button carries three bindings: inverted visibility on IsEmailConfirmed
			// hides it once the email is confirmed, its title comes from the view model, and
			// SendConfirmationLinkCommand drives both its click and its enabled state.
			// ErrorMessage feeds the error text's content and, through the converter, its
			// visibility, so one property controls both.
			bindingSet.BindText(InformationTextView, vm => vm.InformationText)
				.BindInvertedVisibility(SendConfirmationLinkButton, vm => vm.IsEmailConfirmed)
				.BindText(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkButtonTitle)
				.BindClickAndEnability(SendConfirmationLinkButton, vm => vm.SendConfirmationLinkCommand)
				.BindText(ErrorMessageTextView, vm => vm.ErrorMessage)
				.BindVisibility(ErrorMessageTextView, vm => vm.ErrorMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
		}

		#endregion
	}
}
