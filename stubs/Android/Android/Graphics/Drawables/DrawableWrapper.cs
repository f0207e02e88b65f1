// Stand-in for android.graphics.drawable.DrawableWrapper.
namespace Android.Graphics.Drawables
{
    public class DrawableWrapper : Drawable
    {
        public DrawableWrapper(Drawable drawable)
        {
            Drawable = drawable;
        }

        public Drawable Drawable { get; set; }

        public override int IntrinsicWidth => Drawable?.IntrinsicWidth ?? -1;

        public override int IntrinsicHeight => Drawable?.IntrinsicHeight ?? -1;

        public override Drawable Mutate()
        {
            Drawable?.Mutate();
            return this;
        }
    }
}
