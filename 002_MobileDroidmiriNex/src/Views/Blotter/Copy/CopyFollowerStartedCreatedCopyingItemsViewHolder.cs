/*
 * Renders one blotter entry for a follower who started or created copying. The entry shows a
 * header, an ROI value with its chart, the investor, the environment, the investment amount, total
 * live invested funds, and a button bound to the view model's details command. Localize fills the
 * fixed captions, and OnUpdatePreview writes the title and time directly. CreateBindings then ties
 * every value view to the view model through MvvmCross bindings.
 */
using System;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyFollowerStartedCreatedCopyingItemsViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerStartedCreatedCopyingItemViewModel>
    {
        /// <summary>
        /// Stub id handed to the base class. The header views below use ids close to it, while the
        /// three ROI view ids are the same ones the stopped-copying holder uses.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231742;
        public CopyFollowerStartedCreatedCopyingItemsViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context) { }
        /// <summary>
        /// Writes title and time straight from the view model without going through bindings. It
        /// reads TimeViewModel.Value, so a null TimeViewModel throws here.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerStartedCreatedCopyingItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }
        protected override void Localize()
        {
            // Base captions are set first. The ROI caption is a fixed string, and the other
            // captions come from MobileStrings.
            base.Localize();
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            InvestmentAmountTextView.Text = MobileStrings.InvestmentAmount;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }
        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerStartedCreatedCopyingItemViewModel>, ICopyFollowerStartedCreatedCopyingItemViewModel> bindingSet)
        {
            // Base bindings are added before this chain. The icon and the chart's live flag follow
            // EnvironmentType, while the environment text follows FollowerEnvironmentType, so the
            // two can show different environments.
            base.CreateBindings(bindingSet);
            bindingSet
            .BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
            .BindText(TitleTextView, vm => vm.Title)
            .BindText(TimeTextView, vm => vm.TimeViewModel.Value)

            .BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance)
            .BindTextColorResourceId(RoiValueTextView, vm => vm.AllTimeTwroiRate, EquityToColorConverter.Instance)
            .BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.Rois)
            .BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance)

            .BindText(InvestorValueView, vm => vm.InvestorNickname)
            .BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance)
            .BindText(InvestmentAmountValueTextView, vm => vm.InvestmentAmount)
            .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
            .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }
        public override void OnAttachedToWindow()
        {
            // After the base handling, this asks the ROI value view to be measured and laid out
            // again. The null-conditional skips the call when no view with that id is found.
            base.OnAttachedToWindow();
            RoiValueTextView?.RequestLayout();
        }
        /// <summary>
        /// Each property below calls FindViewById on every read, so nothing is cached, and a view
        /// missing from the layout only shows up as null where it is used.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231739);
        private TextView TitleTextView => FindViewById<TextView>(2131231741);
        private TextView TimeTextView => FindViewById<TextView>(2131231740);
        private TextView RoiTextView => FindTextViewById(2131231163);
        private TextView RoiValueTextView => FindTextViewById(2131231164);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(2131231162);
        private TextView InvestorTextView => FindTextViewById(2131231710);
        private TextView InvestorValueView => FindTextViewById(2131231711);
        private TextView EnvironmentTextView => FindTextViewById(2131231717);
        private TextView EnvironmentValueTextView => FindTextViewById(2131231718);
        private TextView InvestmentAmountTextView => FindTextViewById(2131231720);
        private TextView InvestmentAmountValueTextView => FindTextViewById(2131231721);
        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(2131231712);
        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(2131231713);
        private Button NavigateToStrategyButton => FindViewById<Button>(2131231714);
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
