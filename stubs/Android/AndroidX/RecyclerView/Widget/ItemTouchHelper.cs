// Stand-in for androidx.recyclerview.widget.ItemTouchHelper: a drag started with StartDrag follows the touch moves
// delivered to the recycler view, asking the callback to move the item over the row under the finger.
using System;
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class ItemTouchHelper : Java.Lang.Object
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int ActionStateIdle = 0;
        public const int ActionStateSwipe = 1;
        public const int ActionStateDrag = 2;

        private readonly Callback _callback;
        private RecyclerView _recyclerView;
        private RecyclerView.ViewHolder _dragged;

        public ItemTouchHelper(Callback callback)
        {
            _callback = callback;
        }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            if (_recyclerView != null)
            {
                _recyclerView.TouchHelper = null;
            }

            _recyclerView = recyclerView;
            if (recyclerView != null)
            {
                recyclerView.TouchHelper = this;
            }
        }

        public void StartDrag(RecyclerView.ViewHolder viewHolder)
        {
            if (_recyclerView == null || (_callback.GetMovementFlags(_recyclerView, viewHolder) & 0xFF0000) == 0)
            {
                return;
            }

            _dragged = viewHolder;
            _callback.OnSelectedChanged(viewHolder, ActionStateDrag);
        }

        /// <summary>
        /// Only drags are followed in this stub: swipes never reach OnSwiped, and a long press
        /// starts no drag even when IsLongPressDragEnabled is true, unlike AndroidX.
        /// </summary>
        internal bool OnTouch(RecyclerView recyclerView, MotionEvent e)
        {
            if (_dragged == null)
            {
                return false;
            }

            if (e.Action == MotionEventActions.Move)
            {
                var target = recyclerView.HolderAt(e.GetX(), e.GetY());
                if (target != null && target != _dragged && _callback.OnMove(recyclerView, _dragged, target))
                {
                    // Passes the touch point as x and y, where AndroidX passes the dragged view's
                    // current left and top.
                    _callback.OnMoved(recyclerView, _dragged, _dragged.AdapterPosition, target, target.AdapterPosition, (int)e.GetX(), (int)e.GetY());
                }
            }
            else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
            {
                var dragged = _dragged;
                _dragged = null;
                _callback.OnSelectedChanged(null, ActionStateIdle);
                _callback.ClearView(recyclerView, dragged);
            }

            return true;
        }

        public abstract class Callback : Java.Lang.Object
        {
            protected Callback()
            {
            }

            protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual bool IsLongPressDragEnabled => true;

            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            public virtual void OnMoved(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, int fromPos, RecyclerView.ViewHolder target, int toPos, int x, int y)
            {
            }

            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
            {
            }

            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
            }

            /// <summary>Packs drag flags into the drag byte and swipe flags into the swipe byte, like the framework.</summary>
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) =>
                (swipeFlags | dragFlags) | (swipeFlags << (ActionStateSwipe * 8)) | (dragFlags << (ActionStateDrag * 8));
        }
    }
}
