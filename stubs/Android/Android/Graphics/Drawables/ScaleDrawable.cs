// Stand-in for android.graphics.drawable.ScaleDrawable.
using Android.Views;

namespace Android.Graphics.Drawables
{
    public class ScaleDrawable : DrawableWrapper
    {
        public ScaleDrawable(Drawable drawable, GravityFlags gravity, float scaleWidth, float scaleHeight)
            : base(drawable)
        {
            Gravity = gravity;
            ScaleWidth = scaleWidth;
            ScaleHeight = scaleHeight;
        }

        public GravityFlags Gravity { get; }

        public float ScaleWidth { get; }

        public float ScaleHeight { get; }
    }
}
