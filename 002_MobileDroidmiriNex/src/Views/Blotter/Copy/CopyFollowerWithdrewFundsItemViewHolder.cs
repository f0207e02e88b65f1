/*
 * Shows a blotter entry in which a copy follower withdrew funds, filling a recycler row built on a
 * view stub from an ICopyFollowerWithdrewFundsItemViewModel. OnUpdatePreview writes the title and
 * time straight into their views, and Localize sets the fixed captions. CreateBindings ties the
 * value views, icon, ROI chart and strategy button to view model properties through MvvmCross
 * fluent bindings. Every view accessor looks its view up again by resource id each time it is
 * read, rather than caching it.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyFollowerWithdrewFundsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>
    {
        /// <summary>
        /// Resource id of the view stub that this row hands to the base class.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231757;

        /// <summary>
        /// These accessors are expression-bodied, so each read calls FindViewById again, and
        /// reading one property twice does two lookups.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231754);
        private TextView TitleTextView => FindTextViewById(2131231756);
        private TextView TimeTextView => FindTextViewById(2131231755);
        private TextView RoiTextView => FindTextViewById(2131231163);
        private TextView RoiValueTextView => FindTextViewById(2131231164);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(2131231162);
        private TextView InvestorTextView => FindTextViewById(2131231710);
        private TextView InvestorValueView => FindTextViewById(2131231711);
        private TextView EnvironmentTextView => FindTextViewById(2131231717);
        private TextView EnvironmentValueTextView => FindTextViewById(2131231718);
        private TextView WithdrawalAmountTextView => FindTextViewById(2131231720);
        private TextView WithdrawalAmountValueTextView => FindTextViewById(2131231721);
        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(2131231712);
        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(2131231713);
        private Button NavigateToStrategyButton => FindViewById<Button>(2131231714);

        public CopyFollowerWithdrewFundsItemViewHolder(View view, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Assigns only the title and time, once and without bindings; CreateBindings supplies the
        /// full set of values.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerWithdrewFundsItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            // Calls the base implementation before setting this row's own captions.
            base.Localize();
            // The ROI caption is a literal, while the other captions come from MobileStrings.
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            WithdrawalAmountTextView.Text = MobileStrings.WithdrawalAmount;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }

        protected override void CreateBindings(
            global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerWithdrewFundsItemViewModel>, ICopyFollowerWithdrewFundsItemViewModel> bindingSet)
        {
            // Keeps the base class bindings in the same set before these are added.
            base.CreateBindings(bindingSet);

            // RoiValueTextView is bound twice to AllTimeTwroiRate: once for its formatted text and
            // once for its text colour through EquityToColorConverter. EnvironmentType drives both
            // the icon background and the chart's IsLive flag, while the environment value text
            // shows FollowerEnvironmentType instead. The button's click and enabled state both
            // follow ShowDetailsCommand.
            bindingSet
               .BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
               .BindText(TitleTextView, vm => vm.Title)
               .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
               .BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, Mobile.ViewModels.Converters.RoiValueInRateToFormattedStringConverter.Instance)
               .BindTextColorResourceId(RoiValueTextView, vm => vm.AllTimeTwroiRate, Mobile.Droid.miriNex.Converters.EquityToColorConverter.Instance)
               .BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.Rois)
               .BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance)
               .BindText(InvestorValueView, vm => vm.InvestorNickname)
               .BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, Mobile.ViewModels.Converters.EnvironmentTypeToTextConverter.Instance)
                .BindText(WithdrawalAmountValueTextView, vm => vm.WithdrawalAmount)
                .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
                .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Asks for a fresh layout of the ROI value once the row is attached; the
            // null-conditional skips the call when the lookup returns null.
            RoiValueTextView?.RequestLayout();
        }

        /// <summary>
        /// Shorthand used by every TextView accessor above.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
