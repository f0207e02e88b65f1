/*
 * Shows one received-commissions entry of the copy blotter as a list row, built from a view stub
 * and filled from an ICopyReceivedCommissionsBlotterItemViewModel. OnUpdatePreview writes the
 * title and time straight into their views, CreateBindings ties those and every other value view
 * to the view model, and Localize puts fixed captions on the label views. The base class decides
 * when each of these hooks runs. Views are found by resource id through read-only properties.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.Droid.miriNex.Views.Blotter.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyReceivedCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>
    {
        public CopyReceivedCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Overrides the stub id that the base class reads to get this row's layout.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231145;

        /// <summary>
        /// Sets only title and time as plain text, with no binding, so the row shows them before
        /// the bindings in CreateBindings take over the same two views.
        /// </summary>
        protected override void OnUpdatePreview(ICopyReceivedCommissionsBlotterItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>, ICopyReceivedCommissionsBlotterItemViewModel> bindingSet)
        {
            // Runs the base class's bindings first, so this method only adds to that same set.
            base.CreateBindings(bindingSet);

            // The three environment-type bindings each pass EnvironmentType through its own
            // converter to pick an image, a background or a tint. AccountTextView gets its
            // background from EnvironmentType and its text from Account. The total-fee view shows
            // ReceivedAmount, not a fee sum. The button's click and enabled state both follow
            // NavigateToStrategyCommand.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                      .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterDepositImageIdConverter.Instance)
                      .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                      .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, EnvironmentTypeToIconColorConverter.Instance)
                      .BindText(AccountTextView, vm => vm.Account)
                      .BindText(DescriptionTextView, vm => vm.Description)
                      .BindText(CurrentBalanceValueTextView, vm => vm.CurrentBalance)
                      .BindText(ManagementFeeValueTextView, vm => vm.ManagementFee)
                      .BindText(PerformanceFeeValueTextView, vm => vm.PerformanceFee)
                      .BindText(VolumeFeeValueTextView, vm => vm.VolumeFee)
                      .BindText(TotalFeeValueTextView, vm => vm.ReceivedAmount)
                      .BindText(TransactionIdValueTextView, vm => vm.TransactionId)
                      .BindClickAndEnability(NavigateToStrategyButton, vm => vm.NavigateToStrategyCommand);
        }

        protected override void Localize()
        {
            // Keeps the base captions and then adds this row's own.
            base.Localize();

            // Captions are set once and not bound, so they keep these values while the bound value
            // views change with the view model.
            CurrentBalanceTextView.Text = MobileStrings.CurrentBalance;
            ManagementFeeTextView.Text = MobileStrings.ManagementFee;
            PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;
            // Uses the short form of the volume-fee string.
            VolumeFeeTextView.Text = MobileStrings.VolumeFeeShort;
            TotalFeeTextView.Text = MobileStrings.TotalFee;
            TransactionIdTextView.Text = MobileStrings.TransactionID;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }

        /// <summary>
        /// Each property calls FindViewById on every read and does not cache the result, so its id
        /// must match a view in the stub's layout.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231142);
        private TextView TitleTextView => FindViewById<TextView>(2131231144);
        private TextView TimeTextView => FindViewById<TextView>(2131231143);
        private TextView AccountTextView => FindViewById<TextView>(2131231141);
        private TextView DescriptionTextView => FindViewById<TextView>(2131231148);
        private TextView CurrentBalanceTextView => FindViewById<TextView>(2131231146);
        private TextView CurrentBalanceValueTextView => FindViewById<TextView>(2131231147);
        private TextView ManagementFeeTextView => FindViewById<TextView>(2131231149);
        private TextView ManagementFeeValueTextView => FindViewById<TextView>(2131231150);
        private TextView PerformanceFeeTextView => FindViewById<TextView>(2131231152);
        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(2131231153);
        private TextView VolumeFeeTextView => FindViewById<TextView>(2131231158);
        private TextView VolumeFeeValueTextView => FindViewById<TextView>(2131231159);
        private TextView TotalFeeTextView => FindViewById<TextView>(2131231154);
        private TextView TotalFeeValueTextView => FindViewById<TextView>(2131231155);
        private TextView TransactionIdTextView => FindViewById<TextView>(2131231156);
        private TextView TransactionIdValueTextView => FindViewById<TextView>(2131231157);
        private ImageView WalletImageView => FindViewById<ImageView>(2131231160);
        /// <summary>
        /// Click and enabled state come from the command binding in CreateBindings, and the caption
        /// comes from Localize.
        /// </summary>
        private Button NavigateToStrategyButton => FindViewById<Button>(2131231151);
    }
}
