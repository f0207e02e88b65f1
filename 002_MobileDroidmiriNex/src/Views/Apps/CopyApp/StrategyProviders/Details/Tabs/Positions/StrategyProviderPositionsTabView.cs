/*
 * Tab that lists a strategy provider's positions in a recycler view with a header row and paged
 * loading. Row and header holders are registered first, then the list, the header context and the
 * scroll trigger are bound. A readiness flag switches between the list and a progress bar.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    public sealed class StrategyProviderPositionsTabView : TabFragment<IStrategyProviderPositionsTabViewModel>
    {
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.RecyclerView);

        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.SmallProgressBar);

        protected override int LayoutId => Resource.Layout.v_strategy_provider_positions_tab;

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderPositionsTabViewModel>, IStrategyProviderPositionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Holder creators are registered before ItemsSource is bound, so the recycler can
            // build rows and the header for the first items it receives.
            RecyclerView.SetViewHolderCreator((i, context) => new CIdPositionRecyclerViewHolder(i, context));
            RecyclerView.SetHeaderViewHolderCreator((i, context) => new CIdPositionRecyclerViewHeader(i, context));

            bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Positions)
            .BindHeaderContext(RecyclerView, vm => vm)
            .BindScrolledToBottom(RecyclerView, vm => vm.LoadMoreCommand);

            // The two converters are opposites, so exactly one of the two views shows. When
            // IsReady is true the list is visible and the progress bar gone; when false, the
            // reverse.
            bindingSet.BindVisibility(RecyclerView, vm => vm.IsReady, TrueToVisibleFalseToGoneConverter.Instance)
            .BindVisibility(SmallProgressBar, vm => vm.IsReady, FalseToVisibleTrueToGoneConverter.Instance);
        }
    }
}
