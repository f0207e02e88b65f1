/*
 * Shows the full-screen screen for editing a watchlist: a recycler whose rows are bound to the
 * view model's Items and whose footer is bound to the view model itself. When the layout is
 * created, an ItemTouchHelper driven by an EditWatchlistViewCallback is attached to the recycler.
 * The same helper is handed to every item view holder. The item creator reads the helper field
 * each time a holder is built, not when the creator is registered.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Android.OS;
using Mobile.Droid.miriNex.Adapters;
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class EditWatchlistView : BaseFullScreenFragment<EditWatchlistViewModel>
    {
        /// <summary>
        /// Expression-bodied, so each access performs a new view lookup rather than returning a
        /// cached reference.
        /// </summary>
        DecoratedRecyclerView EditWatchListRecycler => FindViewById<DecoratedRecyclerView>(Resource.Id.editWatchListRecycler);

        protected override int LayoutId => Resource.Layout.sFragmentEditWatchListView;
        EditWatchlistViewCallback _editWatchlistViewCallback;
        ItemTouchHelper _itemTouchHelper;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The callback is built first because the helper takes it in its constructor;
            // attaching then hooks the helper's touch handling into this recycler.
            _editWatchlistViewCallback = new EditWatchlistViewCallback();
            _itemTouchHelper = new ItemTouchHelper(_editWatchlistViewCallback);
            _itemTouchHelper.AttachToRecyclerView(EditWatchListRecycler);

        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<EditWatchlistViewModel>, EditWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            EditWatchListRecycler
                .SetViewHolderCreator((itemView, context) => new EditWatchlistItemRecyclerViewHolder(itemView, context, _itemTouchHelper))
                .SetFooterViewHolderCreator((itemView, context) => new EditWatchlistFooterRecyclerViewHolder(itemView, context));

            // The binding returned by BindItemsSource is passed to BindFooterContext, so rows get
            // Items as their source while the footer gets the whole view model as its context.
            bindingSet
                .BindFooterContext(
                    bindingSet.BindItemsSource(EditWatchListRecycler, vm => vm.Items),
                    EditWatchListRecycler, vm => vm);
        }

        protected override void OnLayoutDestroy()
        {
            // The callback and the helper created in OnLayoutCreated are disposed here, before the
            // base teardown runs.
            _editWatchlistViewCallback.Dispose();

            _itemTouchHelper.Dispose();

            base.OnLayoutDestroy();
        }
    }
}
