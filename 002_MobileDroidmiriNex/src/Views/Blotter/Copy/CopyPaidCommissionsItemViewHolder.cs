/*
 * Shows one paid-commissions blotter entry in a RecyclerView row whose detailed layout comes from
 * a view stub. The base class gets the stub id from ViewStubResourceId. OnUpdatePreview writes the
 * title and time straight into their views. CreateBindings adds fluent bindings that keep the row
 * in step with the item's view model. Localize fills the fixed caption labels, and the matching
 * value views are filled by the bindings.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.Droid.miriNex.Views.Blotter.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
	public class CopyPaidCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>
	{
		/// <summary>
		/// The initializer sets this once per instance, so every holder of this type uses the same
		/// stub id.
		/// </summary>
		protected override int ViewStubResourceId { get; } = Resource.Id.paid_commissions_stub;

		public CopyPaidCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		/// <summary>
		/// These are plain assignments, so the title and time change again only when this method is
		/// called again. A null TimeViewModel would throw here.
		/// </summary>
		protected override void OnUpdatePreview(ICopyPaidCommissionsBlotterItemViewModel viewModel)
		{
			TitleTextView.Text = viewModel.Title;
			TimeTextView.Text = viewModel.TimeViewModel.Value;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>, ICopyPaidCommissionsBlotterItemViewModel> bindingSet)
		{
			// Calling the base first keeps whatever bindings the base class sets up before this
			// row adds its own.
			base.CreateBindings(bindingSet);

			// EnvironmentType feeds three bindings, and each has its own converter: one for the
			// icon tint, one for the account background and one for the wallet image. The total
			// fee view shows PaidAmount, and the details button takes both its command and its
			// caption from the view model.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
				.BindImageTintFromColor(IconView, vm => vm.EnvironmentType, EnvironmentTypeToIconColorConverter.Instance)
				.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)
				.BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterWithdrawalImageIdConverter.Instance)
				.BindText(AccountTextView, vm => vm.Account)
				.BindText(DescriptionTextView, vm => vm.Description)
				.BindText(CurrentBalanceValueTextView, vm => vm.CurrentBalance)
				.BindText(ManagementFeeValueTextView, vm => vm.ManagementFee)
				.BindText(PerformanceFeeValueTextView, vm => vm.PerformanceFee)
				.BindText(TotalFeeValueTextView, vm => vm.PaidAmount)
				.BindText(TransactionIdsValueTextView, vm => vm.TransactionIds)
				.BindClickAndEnability(ShowDetailsButton, vm => vm.NavigateToInvestmentCommand)
				.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
		}

		protected override void Localize()
		{
			// Calling the base first keeps the base class's localization before the captions below
			// are set.
			base.Localize();

			CurrentBalanceTextView.Text = LocalizedStrings.MobileStrings.CurrentBalance;
			ManagementFeeTextView.Text = LocalizedStrings.MobileStrings.ManagementFee;
			PerformanceFeeTextView.Text = LocalizedStrings.MobileStrings.PerformanceFee;
			TotalFeeTextView.Text = LocalizedStrings.MobileStrings.TotalFee;
			TransactionIdsTextView.Text = LocalizedStrings.MobileStrings.TransactionIDs;
		}

		/// <summary>
		/// Each property calls FindViewById on every read and caches nothing. Captions and values
		/// come in pairs, such as current_balance_tv and current_balance_value_tv.
		/// </summary>
		private ImageView IconView => FindViewById<ImageView>(Resource.Id.icon);
		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);
		private TextView TimeTextView => FindViewById<TextView>(Resource.Id.time);

		private TextView AccountTextView => FindViewById<TextView>(Resource.Id.account_tv);
		private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.description_value_tv);

		private TextView CurrentBalanceTextView => FindViewById<TextView>(Resource.Id.current_balance_tv);
		private TextView CurrentBalanceValueTextView => FindViewById<TextView>(Resource.Id.current_balance_value_tv);

		private TextView ManagementFeeTextView => FindViewById<TextView>(Resource.Id.management_fee_tv);
		private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.management_fee_value_tv);

		private TextView PerformanceFeeTextView => FindViewById<TextView>(Resource.Id.performance_fee_tv);
		private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.performance_fee_value_tv);

		private TextView TotalFeeTextView => FindViewById<TextView>(Resource.Id.total_fee_tv);
		private TextView TotalFeeValueTextView => FindViewById<TextView>(Resource.Id.total_fee_value_tv);

		private TextView TransactionIdsTextView => FindViewById<TextView>(Resource.Id.transaction_ids_tv);
		private TextView TransactionIdsValueTextView => FindViewById<TextView>(Resource.Id.transaction_ids_value_tv);

		private ImageView WalletImageView => FindViewById<ImageView>(Resource.Id.wallet_iv);
		private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.show_details_btn);
	}
}
