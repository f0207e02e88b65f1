/*
 * The shared base for position tab fragments. One layout holds a flat positions list, an
 * expandable aggregated list and a loading overlay. CreateBindings sets up each list's view
 * holders, items and header/footer contexts. It then ties each list's visibility to its own
 * view-model flag and the overlay to the loading state. The view model type must implement
 * IPositionsTabViewModel.
 */
using Android.Views;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
   public abstract class PositionsTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, IPositionsTabViewModel
   {
      public override InflatePriority InflatePriority => InflatePriority.View;

      protected override int LayoutId => Resource.Layout.miriNex_fragment_tab_trade_app_positions;

      protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
      {
         base.CreateBindings(view, bindingSet);

         // In the flat list every row uses PositionsRecyclerViewHolder; the header and footer get
         // their own holder creators.
         var tableLevelRecyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);
         tableLevelRecyclerView.SetViewHolderCreator(
            (itemView, context) => new PositionsRecyclerViewHolder(itemView, context));
         tableLevelRecyclerView.SetHeaderViewHolderCreator(
            (itemView, context) => new PositionsHeaderRecyclerViewHolder(itemView, context));
         tableLevelRecyclerView.SetFooterViewHolderCreator(
            (itemView, context) => new PositionsFooterRecyclerViewHolder(itemView, context));

         // The header and footer bind to the whole view model rather than to one item, while the
         // rows come from Positions.
         bindingSet.BindHeaderContext(tableLevelRecyclerView, vm => vm)
                   .BindItemsSource(tableLevelRecyclerView, vm => vm.Positions)
                   .BindFooterContext(tableLevelRecyclerView, vm => vm);

         // This uses ViewVisibilityBinding with TrueToVisibleFalseToGoneConverter. When the flag
         // is true the list is shown; when it is false the list is set to Gone, so it takes no
         // layout space instead of staying blank.
         bindingSet.Bind(tableLevelRecyclerView)
                   .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                   .To(vm => vm.IsShowingPositionsTableView)
                   .WithConversion(TrueToVisibleFalseToGoneConverter.Instance);

         var aggregatedLevelRecyclerView = view.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.aggregatedRecyclerView);
         aggregatedLevelRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new PositionsHeaderRecyclerViewHolder(itemView, context));
         aggregatedLevelRecyclerView.SetFooterViewHolderCreator((itemView, context) => new PositionsFooterRecyclerViewHolder(itemView, context));
         // The aggregated list has no single holder creator. Instead, PositionItemTemplateSelector
         // picks each item's template.
         aggregatedLevelRecyclerView.SetItemTemplateSelector(new PositionItemTemplateSelector<object>());

         // The items come from AggregatedPositions through the expandable items binding. The
         // header and footer again use the whole view model and share their holder types with the
         // flat list.
         bindingSet.BindHeaderContext(aggregatedLevelRecyclerView, vm => vm)
                   .BindExpandableItemsSource(aggregatedLevelRecyclerView, vm => vm.AggregatedPositions)
                   .BindFooterContext(aggregatedLevelRecyclerView, vm => vm);

         // This list is shown by IsShowingAggregatedPositions, separate from the flat list's flag.
         // Each list here follows only its own flag.
         bindingSet.Bind(aggregatedLevelRecyclerView)
                   .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                   .To(vm => vm.IsShowingAggregatedPositions)
                   .WithConversion(TrueToVisibleFalseToGoneConverter.Instance);

         var inProgressLoadingOverlay = view.FindViewById(Resource.Id.progressOverLay);
         // The overlay is visible exactly while LoadingStatusViewModel.IsLoading is true.
         bindingSet.BindVisibility(inProgressLoadingOverlay, vm => vm.LoadingStatusViewModel.IsLoading);
      }
   }
}
