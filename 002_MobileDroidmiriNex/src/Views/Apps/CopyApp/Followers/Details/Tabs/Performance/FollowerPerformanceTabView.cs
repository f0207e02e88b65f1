/*
 * Performance tab of the follower details screen. It hands each child card (general, ROI, trade
 * statistics, strategy provider details) its own sub-view-model as data context, and the cards
 * bind their own content from there. The strategy details card appears only when its view model is
 * present. A link to the related strategy provider appears only when navigation is possible, and
 * clicking it runs the view model's command.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    public class FollowerPerformanceTabView : TabFragment<FollowerPerformanceTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.FollowerPerformanceTabView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<FollowerPerformanceTabViewModel>, FollowerPerformanceTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The cards bind themselves, so this fragment only passes each card its part of the
            // tab's view model.
            bindingSet.BindDataContext(General, vm => vm.GeneralCardViewModel)
                .BindDataContext(RoiChart, vm => vm.RoiCardViewModel)
                .BindDataContext(TradesStatistic, vm => vm.TradeStatisticCardViewModel);

            // A null StrategyProviderDetailsCardViewModel sets the card to Gone rather than
            // leaving an empty card that takes up space.
            bindingSet.BindVisibility(Details, vm => vm.StrategyProviderDetailsCardViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDataContext(Details, vm => vm.StrategyProviderDetailsCardViewModel);

            // The link is Gone while CanNavigateToRelatedStrategyProvider is false; its click and
            // enabled state are tied to NavigateToRelatedStrategyProviderCommand.
            bindingSet.BindVisibility(StrategyDetailsLinkTextView, vm => vm.CanNavigateToRelatedStrategyProvider, TrueToVisibleFalseToGoneConverter.Instance)
                .BindClickAndEnability(StrategyDetailsLinkTextView, vm => vm.NavigateToRelatedStrategyProviderCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            InvestmentStatsTextView.Text = MobileStrings.Copy_InvestmentStats;
            StrategyDetailsLinkTextView.Text = MobileStrings.Copy_GoToStrategy;
        }

        private FollowerGeneralCardView General => FindViewById<FollowerGeneralCardView>(Resource.Id.general_card);
        private FollowerRoiCardView RoiChart => FindViewById<FollowerRoiCardView>(Resource.Id.roi_card);
        private FollowerTradeStatisticCardView TradesStatistic => FindViewById<FollowerTradeStatisticCardView>(Resource.Id.trade_statistic_card);
        private StrategyProviderDetailsCardView Details => FindViewById<StrategyProviderDetailsCardView>(Resource.Id.strategy_details_card);
        private TextView InvestmentStatsTextView => FindViewById<TextView>(Resource.Id.investment_stats_text_view);
        private TextView StrategyDetailsLinkTextView => FindViewById<TextView>(Resource.Id.strategy_details_link_text_view);
    }
}
