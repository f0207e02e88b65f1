/*
 * Fragment that shows the details of one deal as a column of cards. While the view model reports
 * loading, only the progress bar shows; afterwards the scroll view holding the cards appears. Each
 * card view is given its own sub-view-model from DealDetailsViewModel as its data context, and its
 * internal bindings then work against that object. The total and closing-deal cards are optional:
 * they are collapsed whenever their sub-view-model is null, so a deal without that data simply has
 * fewer cards.
 */
using Android.Views;
using AndroidX.Core.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Info;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Price;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.ResultsAndFees;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Symbol;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Time;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Total;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Volume;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details
{
    public class DealDetailsView : BaseFullScreenFragment<DealDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_deal_details_view;

        /// <summary>
        /// Each of these properties looks its view up by id on every read instead of storing it, so
        /// they depend on the layout from LayoutId already being inflated.
        /// </summary>
        private View ProgressBar => FindViewById<View>(Resource.Id.fragment_deal_details_view_progress_bar);
        private NestedScrollView ScrollView => FindViewById<NestedScrollView>(Resource.Id.fragment_deal_details_view_scroll_view);
        private DealDetailsSymbolCardView SymbolCardView => FindViewById<DealDetailsSymbolCardView>(Resource.Id.fragment_deal_details_view_details_symbol_card_view);
        private DealDetailsVolumeCardView VolumeCardView => FindViewById<DealDetailsVolumeCardView>(Resource.Id.fragment_deal_details_view_details_card_view_volume);
        private DealDetailsPriceCardView PriceCardView => FindViewById<DealDetailsPriceCardView>(Resource.Id.fragment_deal_details_view_details_card_view_price);
        private DealDetailsTimeCardView TimeCardView => FindViewById<DealDetailsTimeCardView>(Resource.Id.fragment_deal_details_view_details_card_view_time);
        private DealDetailsResultsAndFeesCardView ResultsAndFeesCardView => FindViewById<DealDetailsResultsAndFeesCardView>(Resource.Id.fragment_deal_details_view_details_card_view_results_fee);
        private DealDetailsInfoCardView InfoCardView => FindViewById<DealDetailsInfoCardView>(Resource.Id.fragment_deal_details_view_details_card_view_info);
        private DealDetailsTotalCardView TotalCardView => FindViewById<DealDetailsTotalCardView>(Resource.Id.fragment_deal_details_view_details_card_view_total);
        private DealDetailsClosingDealMapCardView ClosingDealCardView => FindViewById<DealDetailsClosingDealMapCardView>(Resource.Id.fragment_deal_details_view_details_card_view_closing_deal_map);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<DealDetailsViewModel>, DealDetailsViewModel> bindingSet)
        {
            // Runs the base class's bindings first, then adds this fragment's bindings to the same
            // set.
            base.CreateBindings(view, bindingSet);

            // The progress bar and the scroll view follow the same flag in opposite senses, so
            // exactly one is visible: while IsLoading is true the spinner shows and the cards are
            // hidden, and when it turns false they swap.
            bindingSet.BindVisibility(ProgressBar, vm => vm.IsLoading);
            bindingSet.BindInvertedVisibility(ScrollView, model => model.IsLoading);

            // These six cards have no visibility binding and stay visible once loading ends, even
            // if a sub-view-model is null.
            bindingSet
                .BindDataContext(SymbolCardView, model => model.SymbolCardViewModel)
                .BindDataContext(VolumeCardView, model => model.VolumeCardViewModel)
                .BindDataContext(PriceCardView, model => model.PriceCardViewModel)
                .BindDataContext(TimeCardView, model => model.TimeCardViewModel)
                .BindDataContext(ResultsAndFeesCardView, model => model.ResultsAndFeeCardViewModel)
                .BindDataContext(InfoCardView, model => model.InfoCardViewModel);

            // One property drives both the card's content and its visibility: the converter maps
            // null to Gone, so the card takes up no space when there is no total, and maps any
            // non-null value to Visible.
            bindingSet
                .BindDataContext(TotalCardView, model => model.TotalCardViewModel)
                .BindVisibility(TotalCardView, model => model.TotalCardViewModel, NullToGoneNotNullToVisibleConverter.Instance);

            // Same null-to-gone pattern as the total card, here with the visibility binding
            // declared before the data-context binding.
            bindingSet
                .BindVisibility(ClosingDealCardView, model => model.ClosingDealCardViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDataContext(ClosingDealCardView, model => model.ClosingDealCardViewModel);
        }
    }
}
