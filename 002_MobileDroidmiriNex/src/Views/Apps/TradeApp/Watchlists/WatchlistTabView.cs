/*
 * Shows the watchlist tab as a recycler list of symbol rows with spark charts, plus an optional
 * header and footer. It registers view holder creators for items, header and footer, then binds
 * the items to the symbol list, the header and footer contexts and their visibility to the tab
 * view model, and the progress bar to the list's loading flag.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
  public class WatchlistTabView : TabFragment<WatchlistTabViewModel>
  {
    protected override int LayoutId => Resource.Layout.watchlists;
    
    public override InflatePriority InflatePriority => InflatePriority.Last;

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<WatchlistTabViewModel>, WatchlistTabViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);
      
      // The item holder creator is set inside this call, and the header and footer creators are
      // set next, all before any binding below is applied.
      var watchListRecyclerView = GetWatchListRecyclerView();

      watchListRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new WatchlistHeaderRecyclerViewHolder(itemView, context));
      watchListRecyclerView.SetFooterViewHolderCreator((itemView, context) => new WatchlistFooterRecyclerViewHolder(itemView, context));

      // The header and footer both take HeaderViewModel as context and share the same
      // ShowHeaderAndFooter flag, so they always appear or disappear together.
      bindingSet
        .BindHeaderContext(
          watchListRecyclerView,
          vm => vm.HeaderViewModel)
        .BindItemsSource(
          watchListRecyclerView, 
          vm => vm.WatchlistSymbolList.Items)
        .BindFooterContext(
          watchListRecyclerView,
          vm => vm.HeaderViewModel)
        .BindProperty(
          watchListRecyclerView,
          v => v.IsHeaderVisible,
          vm => vm.ShowHeaderAndFooter)
        .BindProperty(
          watchListRecyclerView,
          v => v.IsFooterVisible,
          vm => vm.ShowHeaderAndFooter)
        .BindVisibility(
          ProgressBar,
          vm => vm.WatchlistSymbolList.IsLoading);
    }

    /// <summary>
    /// Besides returning the recycler, this sets its item holder creator as a side effect.
    /// </summary>
    private DecoratedRecyclerView GetWatchListRecyclerView()
    {
      DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new WatchlistItemWithSparkChartRecyclerViewHolder(itemView, context));
      
      return DecoratedRecyclerView;
    }

    /// <summary>
    /// Both lookups run FindViewById on each access, so they depend on the inflated watchlists
    /// layout.
    /// </summary>
    private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.watchListRecyclerView);
    private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);
  }
}
