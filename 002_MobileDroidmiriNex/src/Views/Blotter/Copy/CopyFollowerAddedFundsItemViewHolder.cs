/*
 * Shows one blotter entry for a copy follower who added funds: a title and time, an ROI figure
 * with a chart, the investor, the follower's environment, the amounts, and a button that opens the
 * strategy. The holder passes its view-stub id to the base class, fills static labels in Localize,
 * and ties the remaining views to the item view model through one chain of fluent bindings.
 * OnUpdatePreview writes only the title and time, straight from the view model. Every view is
 * looked up by id each time it is read, so nothing here holds a cached view reference.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Common.Domain.Copy.Roi;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Controls;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using static Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyFollowerAddedFundsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerAddedFundsItemViewModel>
    {
        /// <summary>
        /// Passed to the base class as the id of the view stub that holds this item's full layout.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.vi_blotter_item_copy_follower_funds_added;

        public CopyFollowerAddedFundsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Sets the two preview fields directly rather than through bindings, using the same values
        /// that CreateBindings later binds to these views.
        /// </summary>
        protected override void OnUpdatePreview(ICopyFollowerAddedFundsItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            base.Localize();

            // The "ROI" caption is the one label set from a fixed literal; every other label comes
            // from MobileStrings.
            RoiTextView.Text = "ROI";
            InvestorTextView.Text = MobileStrings.Investor;
            EnvironmentTextView.Text = MobileStrings.Environment;
            AdditionalInvestmentTextView.Text = MobileStrings.AdditionalInvestment;
            TotalLiveInvestedFundsTextView.Text = MobileStrings.TotalLiveInvestedFunds;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerAddedFundsItemViewModel>, ICopyFollowerAddedFundsItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The ROI value text and its colour both come from AllTimeTwroiRate, through separate
            // converters. The chart's IsLive flag comes from EnvironmentType, while the
            // environment text shows FollowerEnvironmentType, so the two can differ. The button's
            // click handling and enabled state both follow ShowDetailsCommand.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(RoiValueTextView, vm => vm.AllTimeTwroiRate, Mobile.ViewModels.Converters.RoiValueInRateToFormattedStringConverter.Instance)
                .BindTextColorResourceId(RoiValueTextView, vm => vm.AllTimeTwroiRate, Mobile.Droid.miriNex.Converters.EquityToColorConverter.Instance)
                .BindProperty(BlotterRoiChartCanvasView, v => v.Rois, vm => vm.Rois)
                .BindProperty(BlotterRoiChartCanvasView, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance)
                .BindText(InvestorValueView, vm => vm.InvestorNickname)
                .BindText(EnvironmentValueTextView, vm => vm.FollowerEnvironmentType, Mobile.ViewModels.Converters.EnvironmentTypeToTextConverter.Instance)
                .BindText(AdditionalInvestmentValueTextView, vm => vm.AdditionalInvestment)
                .BindText(TotalLiveInvestedFundsValueTextView, vm => vm.TotalLiveInvestedFunds)
                .BindClickAndEnability(NavigateToStrategyButton, vm => vm.ShowDetailsCommand);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Asks for a new layout pass of the ROI value text once the holder is attached. The
            // null-conditional skips the call if the lookup finds no view.
            RoiValueTextView?.RequestLayout();
        }

        /// <summary>
        /// Each property calls FindViewById every time it is read, so a property used in several
        /// places triggers several lookups.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.icon_iv);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_tv);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.time_tv);
        private TextView RoiTextView => FindTextViewById(Resource.Id.roi_tv);
        private TextView RoiValueTextView => FindTextViewById(Resource.Id.roi_value_tv);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.roi_chart_view);
        private TextView InvestorTextView => FindTextViewById(Resource.Id.investor_tv);
        private TextView InvestorValueView => FindTextViewById(Resource.Id.investor_value_tv);
        private TextView EnvironmentTextView => FindTextViewById(Resource.Id.environment_tv);
        private TextView EnvironmentValueTextView => FindTextViewById(Resource.Id.environment_value_tv);
        private TextView AdditionalInvestmentTextView => FindTextViewById(Resource.Id.additional_investment_tv);
        private TextView AdditionalInvestmentValueTextView => FindTextViewById(Resource.Id.additional_investment_value_tv);
        private TextView TotalLiveInvestedFundsTextView => FindTextViewById(Resource.Id.total_live_invested_funds_tv);
        private TextView TotalLiveInvestedFundsValueTextView => FindTextViewById(Resource.Id.total_live_invested_funds_value_tv);
        private Button NavigateToStrategyButton => FindViewById<Button>(Resource.Id.navigate_to_strategy_bt);

        /// <summary>
        /// A shorthand for FindViewById&lt;TextView&gt;, used only by the text-view properties.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
