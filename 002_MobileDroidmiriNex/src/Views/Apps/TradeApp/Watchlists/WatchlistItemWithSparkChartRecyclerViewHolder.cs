using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    /// <summary>
    /// A symbol row of the watchlist tab: name, bid and ask, today's change, high, low and market state, kept
    /// current by the base row; a tap opens the symbol's overview.
    /// </summary>
    public class WatchlistItemWithSparkChartRecyclerViewHolder : WatchlistItemRecyclerViewHolderBase<IWatchlistSymbolViewModelBase>
    {
        public WatchlistItemWithSparkChartRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            // Tapping the row opens the symbol's overview.
            itemView.Click += (s, e) => CurrentViewModel?.ShowSymbolOverviewCommand.Execute();
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistSymbolViewModelBase>, IWatchlistSymbolViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet
                .BindText(view.FindViewById<TextView>(Resource.Id.bidTextView), vm => vm.Bid, QuoteToFormattedStringConverter.Instance)
                .BindText(view.FindViewById<TextView>(Resource.Id.askTextView), vm => vm.Ask, QuoteToFormattedStringConverter.Instance);
        }
    }
}
