/*
 * ItemTouchHelper callback that lets rows of the edit-watchlist list be dragged up or down, with
 * no long-press start and no swipe. While a row is dragged, the adapter is told about each step.
 * When the row is dropped, the view model held in the recycler view's FooterDataContext is asked
 * once, on the main thread, to move the item from its first to its last position. _dragIndex
 * carries the starting position from OnMoved to ClearView, and the sort icon is shown while a row
 * is dragged.
 */
using System;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
	public class EditWatchlistViewCallback : ItemTouchHelper.Callback
	{
		#region Constructors

		public EditWatchlistViewCallback(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public EditWatchlistViewCallback()
		{
		}

		#endregion

		#region Overriden

		public override bool IsLongPressDragEnabled
		{
			get
			{
				// With long-press dragging off, a drag starts only when ItemTouchHelper.StartDrag
				// is called on the helper.
				return false;
			}
		}

		public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
		{
			// Only vertical drag directions are allowed; the swipe flags are 0, so rows cannot be
			// swiped.
			return MakeMovementFlags(ItemTouchHelper.Up | ItemTouchHelper.Down, 0);
		}

		public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
		{
			// Refuses a move onto the footer holder, so rows cannot be dragged past the
			// add-symbols footer.
			return (target as EditWatchlistFooterRecyclerViewHolder) == null;
		}

		public override void OnMoved(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, int fromPos, RecyclerView.ViewHolder target, int toPos, int x, int y)
		{
			base.OnMoved(recyclerView, viewHolder, fromPos, target, toPos, x, y);

			if (!(recyclerView is DecoratedRecyclerView decoratedRecyclerView))
			{
				return;
			}

			// Only the first step of a drag records its start. Example: dragging from 2 to 5 gives
			// the steps 2→3, 3→4 and 4→5, and _dragIndex stays 2.
			if (_dragIndex < 0)
			{
				_dragIndex = fromPos;
			}

			decoratedRecyclerView.Adapter.NotifyItemMoved(fromPos, toPos);
		}

		public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
		{
			// If dragging ended we move the item in ViewModel and save the dragged item index and the drop item index.
			int dragIndex = _dragIndex;
			// Reset before any early return, so the next drag always starts from "no drag" even
			// when this one is not applied.
			_dragIndex = -1;

			base.ClearView(recyclerView, viewHolder);

			if (viewHolder == null)
			{
				return;
			}

			// Hide drag icon after dragging is finished.
			viewHolder.ItemView.FindViewById(Resource.Id.watchlistSymbolRow_sortIcon).Visibility = ViewStates.Gone;

			if (!(recyclerView is DecoratedRecyclerView decoratedRecyclerView))
			{
				return;
			}

			int dropIndex = viewHolder.AdapterPosition;

			// Example: start 2 and drop 5 calls Move(2, 5). A row dropped back at 2, or one with
			// no adapter position (-1), changes nothing in the view model.
			if (dragIndex >= 0 && dropIndex >= 0 && dragIndex != dropIndex)
			{
				ReallyMoved(decoratedRecyclerView, dragIndex, dropIndex);
			}
		}

		public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
		{
			base.OnSelectedChanged(viewHolder, actionState);

			if (viewHolder == null || actionState != ItemTouchHelper.ActionStateDrag)
			{
				return;
			}

			// Show drag icon during dragging.
			viewHolder.ItemView.FindViewById(Resource.Id.watchlistSymbolRow_sortIcon).Visibility = ViewStates.Visible;
		}

		// Called when swiped. We don't use it.
		public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
		{
		}

		#endregion

		#region Methods

		private void ReallyMoved(DecoratedRecyclerView recyclerView, int dragIndex, int dropIndex)
		{
			var viewModel = (IEditWatchlistViewModel)recyclerView.FooterDataContext;

			ResolveMainThreadDispatcherIfNeeded();

			// If FooterDataContext is null, the move is skipped.
			_mainThreadDispatcher.NotNull().ExecuteAsync(() =>
			{
				viewModel?.Move(dragIndex, dropIndex);
			}, DispatcherPriority.Auto, PublicCancellationToken.None);
		}

		private void ResolveMainThreadDispatcherIfNeeded()
		{
			if (_mainThreadDispatcher == null)
			{
				_mainThreadDispatcher = Common.Domain.Application.RootResolver.Instance.Resolve<IMainThreadDispatcher>();
			}
		}

		#endregion

		#region Fields

		[CanBeNull]
		private IMainThreadDispatcher _mainThreadDispatcher = null;

		/// <summary>
		/// -1 means no drag is in progress.
		/// </summary>
		private int _dragIndex = -1;

		#endregion
	}
}
