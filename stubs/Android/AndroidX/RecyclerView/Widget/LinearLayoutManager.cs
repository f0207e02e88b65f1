// Stand-in for androidx.recyclerview.widget.LinearLayoutManager: with every item laid out, the first visible one is the one scrolled to.
using Android.Content;

namespace AndroidX.RecyclerView.Widget
{
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        /// <summary>
        /// Offset ignored here; AndroidX puts the item that many pixels from the start edge.
        /// </summary>
        public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);

        public int FindFirstCompletelyVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : System.Math.Min(ScrolledPosition, ItemCount - 1);
    }
}
