/*
 * Binds the card views of a symbol overview's main tab to the matching child view models of a
 * shared SymbolOverviewMainTabViewModelBase, one binding set per fragment. Each card's view is
 * found by resource id, given its child view model as data context, and for some cards shown or
 * hidden from a view-model value. Derived fragments choose the concrete view model type, and the
 * layout they inflate must hold every card id used here.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab
{
    public class SymbolOverviewMainTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : SymbolOverviewMainTabViewModelBase
    {
        /// <summary>
        /// The tab reports ConnectingTabs as its inflate priority; as a settable property, a
        /// subclass or caller can change it per instance.
        /// </summary>
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.ConnectingTabs;
    
        /// <summary>
        /// Runs against an inflated view, since every card property below looks its view up by id
        /// at the time of binding.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            // Calling the base first keeps whatever bindings the base fragment adds, with the card
            // bindings layered on top.
            base.CreateBindings(view, bindingSet);

            // One sentiments view model feeds two views, top and bottom; each has its own
            // converter on the same Visibility value, so the converters decide which placement
            // shows. Market depth, news, description and autochartists cards bind visibility to a
            // view-model value without a converter. Details, market hours, trade statistics and
            // leverage cards get only a data context, so their visibility is left to the layout.
            bindingSet
                .BindDataContext(SymbolInfoChartCardView, model => model.SymbolOverviewChartCardViewModel)
                .BindDataContext(SymbolInfoSentimentsCardViewTop, model => model.SymbolOverviewSentimentsCardViewModel)
                .BindVisibility(SymbolInfoSentimentsCardViewTop, model => model.SymbolOverviewSentimentsCardViewModel.Visibility, SymbolInfoTopSentimentsCardViewVisibilityConverter.Instance)
                .BindDataContext(SymbolInfoSentimentsCardViewBottom, model => model.SymbolOverviewSentimentsCardViewModel)
                .BindVisibility(SymbolInfoSentimentsCardViewBottom, model => model.SymbolOverviewSentimentsCardViewModel.Visibility, SymbolInfoBottomSentimentsCardViewVisibilityConverter.Instance)
                .BindDataContext(SymbolInfoMarketDepthCardView, model => model.SymbolOverviewMarketDepthCardViewModel)
                .BindVisibility(SymbolInfoMarketDepthCardView, model => model.SymbolOverviewMarketDepthCardViewModel.IsEnabledForSymbol)
                .BindDataContext(SymbolInfoNewsCardView, model => model.SymbolOverviewNewsCardViewModel)
                .BindVisibility(SymbolInfoNewsCardView, model => model.SymbolOverviewNewsCardViewModel.IsVisible)
                .BindDataContext(SymbolOverviewSymbolDescriptionCardView, model => model.SymbolOverviewSymbolDescriptionCardViewModel)
                .BindVisibility(SymbolOverviewSymbolDescriptionCardView, model => model.SymbolOverviewSymbolDescriptionCardViewModel.IsVisible)
                .BindDataContext(SymbolInfoAutochartistsCardView, model => model.SymbolOverviewAutochartistsCardViewModel)
                .BindVisibility(SymbolInfoAutochartistsCardView, model => model.SymbolOverviewAutochartistsCardViewModel.IsVisible)
                .BindDataContext(SymbolInfoDetailsCardView, model => model.SymbolOverviewDetailsCardViewModel)
                .BindDataContext(SymbolInfoMarketHoursCardView, model => model.SymbolOverviewMarketHoursCardViewModel)
                .BindDataContext(SymbolInfoTradeStatisticsCardView, model => model.SymbolOverviewTradeStatisticsCardViewModel)
                .BindDataContext(SymbolInfoLeverageCardView, model => model.SymbolOverviewLeverageCardViewModel);
        }

        /// <summary>
        /// Each card property below calls FindViewById on every read rather than caching the view,
        /// so it reflects the current inflated layout and depends on the id being present there.
        /// </summary>
        private SymbolInfoChartCardView SymbolInfoChartCardView => FindViewById<SymbolInfoChartCardView>(Resource.Id.SymbolInfoChartCardView);
        /// <summary>
        /// Top and bottom sentiments cards share the SymbolInfoSentimentsCardView type and differ
        /// only by resource id.
        /// </summary>
        private SymbolInfoSentimentsCardView SymbolInfoSentimentsCardViewTop => FindViewById<SymbolInfoSentimentsCardView>(Resource.Id.SymbolInfoSentimentsCardViewTop);
        private SymbolInfoSentimentsCardView SymbolInfoSentimentsCardViewBottom => FindViewById<SymbolInfoSentimentsCardView>(Resource.Id.SymbolInfoSentimentsCardViewBottom);
        private SymbolInfoMarketDepthCardView SymbolInfoMarketDepthCardView => FindViewById<SymbolInfoMarketDepthCardView>(Resource.Id.SymbolInfoMarketDepthCardView);
        private SymbolInfoNewsCardView SymbolInfoNewsCardView => FindViewById<SymbolInfoNewsCardView>(Resource.Id.SymbolInfoNewsCardView);
        private SymbolOverviewSymbolDescriptionCardView SymbolOverviewSymbolDescriptionCardView => FindViewById<SymbolOverviewSymbolDescriptionCardView>(Resource.Id.SymbolOverviewSymbolDescriptionCardView);
        private SymbolInfoAutochartistsCardView SymbolInfoAutochartistsCardView => FindViewById<SymbolInfoAutochartistsCardView>(Resource.Id.SymbolInfoAutochartistsCardView);        
        private SymbolInfoDetailsCardView SymbolInfoDetailsCardView => FindViewById<SymbolInfoDetailsCardView>(Resource.Id.SymbolInfoDetailsCardView);
        private SymbolInfoMarketHoursCardView SymbolInfoMarketHoursCardView => FindViewById<SymbolInfoMarketHoursCardView>(Resource.Id.SymbolInfoMarketHoursCardView);
        private SymbolInfoTradeStatisticsCardView SymbolInfoTradeStatisticsCardView => FindViewById<SymbolInfoTradeStatisticsCardView>(Resource.Id.SymbolInfoTradeStatisticsCardView);
        private SymbolInfoLeverageCardView SymbolInfoLeverageCardView => FindViewById<SymbolInfoLeverageCardView>(Resource.Id.SymbolInfoLeverageCardView);
    }
}
