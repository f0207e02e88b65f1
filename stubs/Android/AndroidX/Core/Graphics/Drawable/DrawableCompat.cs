// Stand-in for androidx.core.graphics.drawable.DrawableCompat.
namespace AndroidX.Core.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;
    }
}
