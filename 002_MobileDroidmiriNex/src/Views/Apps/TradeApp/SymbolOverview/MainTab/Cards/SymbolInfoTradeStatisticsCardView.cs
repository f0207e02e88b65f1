/*
 * A card that lists trade statistics. Its recycler view builds each row with the item holder
 * declared below and takes its items from the view model's Items. The card's only text of its own
 * is a localized title. Each row shows one statistic's Name as the title and its All value.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Android.Runtime.Register("ctrader.SymbolInfoTradeStatisticsCardView")]
    public class SymbolInfoTradeStatisticsCardView : BindableView<SymbolInfoTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel>
    {
        public SymbolInfoTradeStatisticsCardView(Context context) : base(context, null) { }
        public SymbolInfoTradeStatisticsCardView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override int LayoutId => Resource.Layout.symbol_overview_trade_statistics_card_view;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoTradeStatisticsCardView, ISymbolOverviewTradeStatisticsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // This recycler view is looked up once and configured here; no other member keeps it.
            DecoratedRecyclerView radioGroupControl = FindViewById<DecoratedRecyclerView>(Resource.Id.radioGroupControl);
            // The holder factory is registered before the items source is bound, so the rows
            // created for bound items use the statistics holder.
            radioGroupControl.SetViewHolderCreator((View itemView, IMvxAndroidBindingContext context) =>
            {
                return new SymbolInfoTradeStatisticsItemViewHolderCreator(itemView, context);
            });
            bindingSet
                .BindItemsSource(radioGroupControl, model => model.Items);
        }

        protected override void Localize()
        {
            base.Localize();
            FindViewById<TextView>(Resource.Id.cardTitleTextView).Text = MobileStrings.TradeStatistics;
        }
    }

    /// <summary>
    /// A row holder for one server trade statistic, created only through the factory registered in
    /// the card above.
    /// </summary>
    public class SymbolInfoTradeStatisticsItemViewHolderCreator : BaseRecyclerViewHolder<Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemViewModel>
    {
        public SymbolInfoTradeStatisticsItemViewHolderCreator(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemViewModel>, Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Both text views are searched for inside the item view that is passed in, not through
            // holder properties, so each row binds to its own labels. Name fills the title and All
            // fills the value.
            bindingSet
                .BindText(view.FindViewById<TextView>(Resource.Id.titleTextView), model => model.Name)
                .BindText(view.FindViewById<TextView>(Resource.Id.valueTextView), model => model.All);
        }
    }
}
