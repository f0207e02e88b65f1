/*
 * Converts a highlighted item into a rectangle for the overlay, or returns null when its view is
 * missing or reports a screen location with both coordinates at or below zero.
 */
using Android.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Tutorial.Models;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class HighlightedItemExtensions
    {
        public static ScreenHighlightedItem ToScreenHighlightedItem(this HighlightedItem highlightedItem, Context context)
        {
            var item = highlightedItem.Item;
            if (item == null)
            {
                return null;
            }

            var location = new int[2];
            item.GetLocationOnScreen(location);
            if (location[0] <= 0 && location[1] <= 0)
            {
                return null;
            }

            // Screen coordinates are shifted up by the status bar height, and the dp margins inset
            // each side. For example, take a 200x100 view at (100, 300), a 60px status bar, and
            // margins that convert to 8px start and end and 16px top and bottom: the rectangle is
            // 184x68 at (108, 256).
            var statusBarHeight = TutorialUtils.GetStatusBarHeight(context);

            var viewStart = location[0] + highlightedItem.MarginStartInDp.DpToPx();
            var viewTop = location[1] - statusBarHeight + highlightedItem.MarginTopInDp.DpToPx();
            var viewWidth = item.Width - highlightedItem.MarginStartInDp.DpToPx() - highlightedItem.MarginEndInDp.DpToPx();
            var viewHeight = item.Height - highlightedItem.MarginTopInDp.DpToPx() - highlightedItem.MarginBottomInDp.DpToPx();

            return new ScreenHighlightedItem(viewStart, viewTop, viewWidth, viewHeight, highlightedItem.FrameImageId);
        }
    }
}
