/*
 * Generic base for history tabs that share one layout: a recycler list with a header and footer,
 * plus a progress bar. The tab view model type must implement IHistoryTabViewModel. Binding first
 * registers factories for the three kinds of view holder. It then feeds the header its own
 * sub-view-model, the rows the Items collection, and the footer the whole tab view model.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public abstract class HistoryTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, IHistoryTabViewModel
    {
        protected override int LayoutId => Resource.Layout.fragment_history_tab_view;
        public override InflatePriority InflatePriority => InflatePriority.Above;
        private DecoratedRecyclerView HistoryListView => FindViewById<DecoratedRecyclerView>(Resource.Id.fragment_history_tab_view_holder_list_view);
        private View ProgressBar => FindViewById<View>(Resource.Id.fragment_history_tab_view_holder_progress_bar);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each factory receives the inflated item view and a context and wraps them in the
            // matching holder type.
            HistoryListView.SetViewHolderCreator((itemView, context) => new HistoryRecyclerViewHolder(itemView, context));
            HistoryListView.SetHeaderViewHolderCreator((itemView, context) => new HistoryHeaderRecyclerViewHolder(itemView, context));
            HistoryListView.SetFooterViewHolderCreator((itemView, context) => new HistoryFooterRecyclerViewHolder(itemView, context));

            bindingSet.BindHeaderContext(HistoryListView, vm => vm.HistoryTabHeaderViewModel);
            bindingSet.BindItemsSource(HistoryListView, vm => vm.Items);
            // The footer gets the entire tab view model, not a sub-model, so the footer holder
            // binds directly against the IHistoryTabViewModel members.
            bindingSet.BindFooterContext(HistoryListView, vm => vm);
            // Only the spinner follows the nested loading flag. The list itself is not hidden
            // while loading, unlike the deal details screen.
            bindingSet.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
