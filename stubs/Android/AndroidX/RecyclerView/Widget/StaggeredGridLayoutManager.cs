// Stand-in for androidx.recyclerview.widget.StaggeredGridLayoutManager.
using System;

namespace AndroidX.RecyclerView.Widget
{
    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public StaggeredGridLayoutManager(int spanCount, int orientation)
        {
            SpanCount = spanCount;
            Orientation = orientation;
        }

        public int SpanCount { get; set; }

        public int Orientation { get; set; }

        public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);

        /// <summary>Items fill the spans in turn, so span i starts with item first + i.</summary>
        public int[] FindFirstCompletelyVisibleItemPositions(int[] into)
        {
            var result = into ?? new int[SpanCount];
            var first = Math.Min(ScrolledPosition - ScrolledPosition % Math.Max(1, SpanCount), Math.Max(0, ItemCount - 1));
            for (var i = 0; i < result.Length; i++)
            {
                result[i] = first + i < ItemCount ? first + i : RecyclerView.NoPosition;
            }

            return result;
        }

        /// <summary>
        /// Ignores the viewport, unlike AndroidX: gives each span's last item as if all were
        /// visible, e.g. 3 spans and 8 items give 6, 7, 5.
        /// </summary>
        public int[] FindLastVisibleItemPositions(int[] into)
        {
            var result = into ?? new int[SpanCount];
            for (var i = 0; i < result.Length; i++)
            {
                result[i] = i < ItemCount ? i + Math.Max(1, SpanCount) * ((ItemCount - 1 - i) / Math.Max(1, SpanCount)) : RecyclerView.NoPosition;
            }

            return result;
        }
    }
}
