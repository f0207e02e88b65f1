namespace Mobile.Droid.miriNex.Views.Account
{
	using Android.Views;
	using Android.Widget;
#if !(DEBUG && DETAIL_DEBUG)
	using JetBrains.Annotations;
#endif
	using Extensions;
	using Mobile.Droid.miriNex.Extensions;
	using Controls;
	using LocalizedStrings;
	using Mobile.ViewModels.Dialogs.ShareAccountDialog;
	using global::MvvmCross.Binding.BindingContext;

#if !(DEBUG && DETAIL_DEBUG)
	[UsedImplicitly]
#endif
	public sealed class ShareAccountDialogFragment : BaseDialogFragment<IShareAccountDialogViewModel>
	{
		protected override bool IsTouchOutsideCancelable { get; } = true;

#if !(DEBUG && DETAIL_DEBUG)
		[UsedImplicitly]
#endif
		public ShareAccountDialogFragment() { }

		protected override int LayoutId => Droid.Resource.Layout.share_dialog;

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IShareAccountDialogViewModel>, IShareAccountDialogViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindProperty(EmailOrIdTextView, v => v.Text, model => model.EmailOrId, global::MvvmCross.Binding.MvxBindingMode.TwoWay)
								.BindClickAndEnability(CancelButton, model => model.CancelCommand)
								.BindClickAndEnability(ShareButton, model => model.SubmitCommand)
								.BindEnabilityFromCommandExecutability(ShareButton, model => model.SubmitCommand)
								.Bind(this).For("TouchedOutside").To(vm => vm.CancelCommand);

			bindingSet.BindText(HeaderTextView, vm => vm.Title)
								.BindText(DescriptionTextView, vm => vm.Description);
		}
		protected override void Localize(View view)
		{
			base.Localize(view);

			EmailOrIdTextView.Hint = MobileStrings.EnterEmailOrMiriNexId;
			ShareButton.Text = MobileStrings.Share;
			CancelButton.Text = MobileStrings.Cancel;
		}

		private TextView HeaderTextView => FindViewById<TextView>(Droid.Resource.Id.sharedAccountDialog_headerTextView);

		private TextView DescriptionTextView => FindViewById<TextView>(Droid.Resource.Id.sharedAccountDialog_descriptionTextView);

		private DecoratedEditText EmailOrIdTextView => FindViewById<DecoratedEditText>(Droid.Resource.Id.sharedAccountDialog_emailOrIdEditText);
		
		private Button CancelButton => FindViewById<Button>(Droid.Resource.Id.sharedAccountDialog_cancelButton);
		
		private Button ShareButton => FindViewById<Button>(Droid.Resource.Id.sharedAccountDialog_shareButton);
	}
}
