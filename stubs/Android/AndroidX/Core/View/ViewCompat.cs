// Stand-in for androidx.core.view.ViewCompat.
namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static void SetPaddingRelative(Android.Views.View view, int start, int top, int end, int bottom) => view.SetPaddingRelative(start, top, end, bottom);

        /// <summary>
        /// Empty here, while the library stops the view's nested scroll.
        /// </summary>
        public static void StopNestedScroll(Android.Views.View view)
        {
        }
    }
}
