using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    /// <summary>
    /// A symbol row of the watchlist tab: name, today's change, high, low and market state, kept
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
    }
}
