/*
 * Renders one blotter entry for a follower who stopped copying. It shows the same header, ROI
 * value and chart, investor, environment and total live invested funds as the started-copying
 * holder, but it has no investment amount row. Localize sets the fixed captions, OnUpdatePreview
 * writes the title and time directly, and CreateBindings ties each value view and the strategy
 * button to the view model.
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
    public class CopyFollowerStoppedCopyingItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerStoppedCopyingItemViewModel>
    {
        /// <summary>
        /// This stub id differs from the started-copying holder's, and so do the header and detail
        /// view ids below, but the three ROI view ids are shared.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231746;
        public CopyFollowerStoppedCopyingItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context) { }
        /// <summary>
        /// Fills title and time directly from the view model. A null TimeViewModel makes the Value
        /// read throw.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerStoppedCopyingItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }
        protected override void Localize()
        {
            // Sets four localized captions plus the fixed ROI label. This layout has no investment
            // amount caption.
            base.Localize();
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }
        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerStoppedCopyingItemViewModel>, ICopyFollowerStoppedCopyingItemViewModel> bindingSet)
        {
            // Base bindings come first. The icon and the chart's live flag use EnvironmentType,
            // while the environment text uses FollowerEnvironmentType.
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
            .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
            .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Requests a fresh layout pass for the ROI value view once the holder is attached. The
            // call is skipped when the lookup returns null.
            RoiValueTextView?.RequestLayout();
        }
        /// <summary>
        /// These lookups run again on every access, with no caching. The header and detail ids here
        /// differ from the started-copying holder's, while the ROI ids match.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231743);
        private TextView TitleTextView => FindViewById<TextView>(2131231745);
        private TextView TimeTextView => FindViewById<TextView>(2131231744);
        private TextView RoiTextView => FindTextViewById(2131231163);
        private TextView RoiValueTextView => FindTextViewById(2131231164);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(2131231162);
        private TextView InvestorTextView => FindTextViewById(2131231749);
        private TextView InvestorValueView => FindTextViewById(2131231750);
        private TextView EnvironmentTextView => FindTextViewById(2131231747);
        private TextView EnvironmentValueTextView => FindTextViewById(2131231748);
        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(2131231752);
        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(2131231753);
        private Button NavigateToStrategyButton => FindViewById<Button>(2131231751);
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
