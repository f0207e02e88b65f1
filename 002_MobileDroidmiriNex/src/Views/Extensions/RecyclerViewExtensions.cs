/*
 * Jumps a RecyclerView to a position even while it is scrolling.
 */
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class RecyclerViewExtensions
    {
        public static void ScrollToPositionForced(this RecyclerView recyclerView, int position) {
            // Any scroll still in progress is stopped first, then the list jumps to the position
            // without animation.
            if (recyclerView.ScrollState != RecyclerView.ScrollStateIdle)
            {
                recyclerView.StopScroll();
            }

            recyclerView.ScrollToPosition(position);
        }
    }
}
