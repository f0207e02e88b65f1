/*
 * A fragment for the history tab of a strategy provider's details. A decorated recycler lists
 * Items between a header row and a footer row, and both of those rows are bound to the tab view
 * model itself. A progress view is visible while loading is in progress. Creators for the item,
 * header and footer holders are registered on the list before its bindings are declared.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;
using Mobile.ViewModels.ValueSources;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryTabView : TabFragment<IStrategyProviderHistoryTabViewModel>
    {
        private DecoratedRecyclerView HistoryDealsList => FindViewById<DecoratedRecyclerView>(2131233445);
        private View ProgressBar => FindViewById<View>(2131233446);

        #region Overrides of BaseFragment

        protected override int LayoutId => 2131427531;
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.AfterTabs;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderHistoryTabViewModel>, IStrategyProviderHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The creators are set before the items source is bound, so any rows that binding
            // produces are built with these holder types.
            HistoryDealsList.SetViewHolderCreator((itemView, context) => new StrategyProviderHistoryRecyclerViewHolder(itemView, context));
            HistoryDealsList.SetHeaderViewHolderCreator((itemView, context) => new StrategyProviderHistoryHeaderRecyclerViewHolder(itemView, context));
            HistoryDealsList.SetFooterViewHolderCreator((itemView, context) => new StrategyProviderHistoryFooterRecyclerViewHolder(itemView, context));

            // The header and footer both receive the whole tab view model as context, so their
            // holders can bind to any of its properties, not only to per-deal data.
            bindingSet
                .BindHeaderContext(HistoryDealsList, vm => vm)
                .BindItemsSource(HistoryDealsList, vm => vm.Items)
                .BindFooterContext(HistoryDealsList, vm => vm);

            // The progress view follows the nested LoadingStatusViewModel.IsLoading flag,
            // independently of whether Items is empty.
            bindingSet.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
        }

        #endregion
    }
}
