/*
 * Binds an editable watchlist row. The base holder binds the shared row contents, and this class
 * adds the remove button binding and connects the sort handle to the shared ItemTouchHelper. A
 * touch-down on the handle starts dragging this holder at once, with no long press, and the touch
 * helper then moves the row. The touch subscription made in the constructor is removed in Dispose,
 * so a disposed holder no longer reacts to the handle.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Adapters
{
    /// <summary>
    /// A symbol row of the watchlist editor; pressing its sort handle starts dragging the row (the sort icon shows only while it
    /// is dragged), its remove button takes the symbol out of the watchlist.
    /// </summary>
    public class EditWatchlistItemRecyclerViewHolder : WatchlistItemRecyclerViewHolderBase<IWatchlistSymbolViewModelBase>
    {
        private readonly ItemTouchHelper _itemTouchHelper;
        private readonly View _sortHandle;

        public EditWatchlistItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, ItemTouchHelper itemTouchHelper)
            : base(itemView, context)
        {
            _itemTouchHelper = itemTouchHelper;
            _sortHandle = itemView.FindViewById(Resource.Id.watchlistSymbolRow_sortHandle);
            _sortHandle.Touch += OnSortHandleTouch;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistSymbolViewModelBase>, IWatchlistSymbolViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindClickAndEnability(view.FindViewById(Resource.Id.removeSymbolButton), vm => vm.RemoveFromWatchlistCommand);
        }

        private void OnSortHandleTouch(object sender, View.TouchEventArgs e)
        {
            // Only the first finger down starts the drag; later move and up events from the same
            // touch are left to the touch helper.
            if (e.Event.ActionMasked == MotionEventActions.Down)
            {
                _itemTouchHelper.StartDrag(this);
            }

            // Setting Handled to false leaves the touch unconsumed, so the view's own touch
            // handling still runs after this listener.
            e.Handled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribed only when disposing managed resources, which matches the
                // subscription made in the constructor.
                _sortHandle.Touch -= OnSortHandleTouch;
            }

            base.Dispose(disposing);
        }
    }
}
