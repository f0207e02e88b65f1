/*
 * Fills a shared confirmation layout with a title, a content text and OK and Cancel buttons and
 * binds each to the view model. Content is bound through this fragment's own property, so its
 * setter can make email addresses and web URLs in the text tappable and route taps through
 * ConfirmationDialogFragmentLinkMovementMethod.
 */
using Android.Text;
using Android.Text.Method;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class ConfirmationDialogFragmentBase<T> : BaseDialogFragment<T>
		where T : class, IConfirmationDialogFragmentViewModelBase
	{
		private const MatchOptions MatchOptionsEmailAddressesAndWebUrls = MatchOptions.EmailAddresses | MatchOptions.WebUrls;
		protected override int LayoutId => Resource.Layout.common_confirmation_dialog_view;

		[UsedImplicitly]
		public string Content
		{
			get => ContentTextView?.Text;
			set
			{
				// FindViewById throws when View is null, so this check only skips content when the
				// layout lacks the id.
				if (ContentTextView == null)
					return;

				ContentTextView.Text = value;
				// Link spans are rebuilt on each assignment, after the text is set.
				Linkify.AddLinks(ContentTextView, MatchOptionsEmailAddressesAndWebUrls);
				ContentTextView.MovementMethod = new ConfirmationDialogFragmentLinkMovementMethod();
			}
		}

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

		private TextView ContentTextView => FindViewById<TextView>(Resource.Id.contentTextView);

		private Button OkButton => FindViewById<Button>(Resource.Id.okButton);

		private Button CancelButton => FindViewById<Button>(Resource.Id.cancelButton);

		protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<T>, T> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(TitleTextView, vm => vm.Title);
			bindingSet.BindProperty(this, v => v.Content, vm => vm.Content);
			bindingSet.BindText(OkButton, vm => vm.OkButtonText);
			bindingSet.BindText(CancelButton, vm => vm.CancelButtonText);
			// The title is hidden when the bound title is null or empty.
			bindingSet.BindProperty(TitleTextView, v => v.Visibility, vm => vm.Title, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
			bindingSet.BindVisibility(OkButton, vm => vm.IsOkButtonVisible);
			bindingSet.BindVisibility(CancelButton, vm => vm.IsCancelButtonVisible);
			// Each button both runs its command on click and follows the command's enabled state.
			bindingSet.BindClickAndEnability(OkButton, vm => vm.SubmitCommand);
			bindingSet.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);
		}
	}
}
