/*
 * Shows a yes/no prompt for an IPromptReviewViewModel. The description text comes from the view
 * model, Yes runs SubmitCommand and No runs CancelCommand. The button captions are set in Localize
 * from MobileStrings rather than through bindings.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.PromptReview;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.PromptReview
{
	public sealed class PromptReviewDialogFragment : BaseDialogFragment<IPromptReviewViewModel>
	{
		protected override int LayoutId => Resource.Layout.fragment_prompt_review;

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IPromptReviewViewModel>, IPromptReviewViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(DescriptionTextView, vm => vm.Description);
			bindingSet.BindClickAndEnability(YesButton, vm => vm.SubmitCommand);
			bindingSet.BindClickAndEnability(NoButton, vm => vm.CancelCommand);
		}

		protected override void Localize(Android.Views.View view)
		{
			base.Localize(view);

			// Captions are fixed MobileStrings values, not bindings, so they do not follow changes
			// in the view model.
			NoButton.Text = MobileStrings.No;
			YesButton.Text = MobileStrings.Yes;
		}

		/// <summary>
		/// These properties are expression-bodied, so every use repeats the FindViewById lookup
		/// instead of caching the view.
		/// </summary>
		TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.description);
		Button NoButton => FindViewById<Button>(Resource.Id.noButton);
		Button YesButton => FindViewById<Button>(Resource.Id.yesButton);
	}
}
