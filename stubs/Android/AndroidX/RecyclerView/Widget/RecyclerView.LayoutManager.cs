// Stand-in for androidx.recyclerview.widget.RecyclerView.LayoutManager: remembers the position scrolled to.
namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract class LayoutManager : Java.Lang.Object
        {
            public RecyclerView RecyclerView { get; private set; }

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            internal int ScrolledPosition { get; set; }

            /// <summary>
            /// Only records the position here; AndroidX also requests a layout.
            /// </summary>
            public virtual void ScrollToPosition(int position) => ScrolledPosition = position;

            internal void SetRecyclerView(RecyclerView recyclerView) => RecyclerView = recyclerView;
        }
    }
}
