/*
 * Computes a view's screen-space rectangle from its on-screen location and current size.
 */
using System.Drawing;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewPositionUtilities
    {
        public static Rectangle GetViewRectangleOnScreen(this View view, int[] sharedUninitializedLocationStorage) {
            // GetLocationOnScreen writes x to index 0 and y to index 1, and these are passed to
            // Rectangle as x and y. The caller's array is overwritten.
            view.GetLocationOnScreen(sharedUninitializedLocationStorage);
            int viewTopLocationOnScreen = sharedUninitializedLocationStorage[0];
            int viewLeftLocationOnScreen = sharedUninitializedLocationStorage[1];

            return new Rectangle(viewTopLocationOnScreen,viewLeftLocationOnScreen,view.Width,view.Height);
        }
    }
}
