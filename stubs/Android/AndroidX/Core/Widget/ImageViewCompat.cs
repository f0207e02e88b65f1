// Stand-in for androidx.core.widget.ImageViewCompat.
using Android.Content.Res;
using Android.Widget;

namespace AndroidX.Core.Widget
{
    public static class ImageViewCompat
    {
        public static void SetImageTintList(ImageView view, ColorStateList tintList) => view.ImageTintList = tintList;
    }
}
