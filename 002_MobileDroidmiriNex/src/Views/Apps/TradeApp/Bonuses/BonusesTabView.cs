/*
 * Hosts the bonuses tab: it sets up a decorated recycler list with header, item and footer
 * holders, and binds that list and a loading indicator to BonusesTabViewModel.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesTabView : TabFragment<BonusesTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.bonuses_tab_view;
        
        private DecoratedRecyclerView BonusesListView => FindViewById<DecoratedRecyclerView>(Resource.Id.bonusesListView);

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<BonusesTabViewModel>, BonusesTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Holder creators are registered before the bindings below, each building its holder
            // from the item view and binding context the list supplies.
            BonusesListView.SetHeaderViewHolderCreator((itemView, context) => new BonusesHeaderRecyclerViewHolder(itemView, context))
                .SetViewHolderCreator((itemView, context) => new BonusesRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new BonusesFooterRecyclerViewHolder(itemView, context));

            // Header and footer both take the whole view model as context, while rows come from
            // its Items collection.
            bindingSet.BindHeaderContext(BonusesListView, vm => vm)
                .BindItemsSource(BonusesListView, vm => vm.Items)
                .BindFooterContext(BonusesListView, vm => vm);

            // The progress bar is looked up in the view passed in and shown according to
            // IsLoading.
            bindingSet.BindVisibility(view.FindViewById(Resource.Id.loadingProgressBar), vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
