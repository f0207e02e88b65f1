// Stand-in for android.graphics.drawable.InsetDrawable.
namespace Android.Graphics.Drawables
{
    public class InsetDrawable : DrawableWrapper
    {
        public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom)
            : base(drawable)
        {
            Insets = new Rect(insetLeft, insetTop, insetRight, insetBottom);
        }

        public Rect Insets { get; }

        public override int IntrinsicWidth => Drawable == null || Drawable.IntrinsicWidth < 0 ? -1 : Drawable.IntrinsicWidth + Insets.Left + Insets.Right;

        public override int IntrinsicHeight => Drawable == null || Drawable.IntrinsicHeight < 0 ? -1 : Drawable.IntrinsicHeight + Insets.Top + Insets.Bottom;
    }
}
