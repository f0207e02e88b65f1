// Stand-in for androidx.recyclerview.widget.RecyclerView.LayoutManager: remembers the position scrolled to.
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract class LayoutManager : Java.Lang.Object
        {
            public RecyclerView RecyclerView { get; private set; }

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            internal int ScrolledPosition { get; set; }

            public View GetChildAt(int index) => RecyclerView?.GetChildAt(index);

            public View FindViewByPosition(int position) => RecyclerView?.FindViewHolderForAdapterPosition(position)?.ItemView;

            public virtual void ScrollToPosition(int position) => ScrolledPosition = position;

            internal void SetRecyclerView(RecyclerView recyclerView) => RecyclerView = recyclerView;
        }
    }
}
