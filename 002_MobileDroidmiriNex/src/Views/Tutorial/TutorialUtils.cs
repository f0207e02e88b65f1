/*
 * Returns the platform's status_bar_height dimension in pixels, or 0 when the resource identifier
 * can't be found, since GetIdentifier returns 0 in that case.
 */
using Android.Content;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    public class TutorialUtils
    {
        public static int GetStatusBarHeight(Context context)
        {
            var result = 0;
            var resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                result = context.Resources.GetDimensionPixelSize(resourceId);
            }
            return result;
        }
    }
}
