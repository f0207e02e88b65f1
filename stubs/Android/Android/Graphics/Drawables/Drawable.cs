// Stand-in for android.graphics.drawable.Drawable: keeps bounds, level, state, alpha and colour filter; draws nothing.
namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; private set; } = new Rect();

        private int _intrinsicWidth = -1;
        private int _intrinsicHeight = -1;

        public virtual int IntrinsicWidth => _intrinsicWidth;

        public virtual int IntrinsicHeight => _intrinsicHeight;

        public virtual int Alpha { get; set; } = 255;

        public ColorFilter ColorFilter { get; private set; }

        public int Level { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

        /// <summary>
        /// The result is whether the level changed, whereas Android returns the result of
        /// onLevelChange, which the base Drawable answers with false.
        /// </summary>
        public bool SetLevel(int level)
        {
            var changed = Level != level;
            Level = level;
            return changed;
        }

        public virtual void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => SetColorFilter(new PorterDuffColorFilter(color, mode));

        public virtual Drawable Mutate() => this;

        public virtual void Draw(Canvas canvas)
        {
        }

        /// <summary>The size a drawable file declares (a vector's width/height, a shape's size).</summary>
        internal Drawable WithSize(int width, int height)
        {
            _intrinsicWidth = width;
            _intrinsicHeight = height;
            return this;
        }
    }
}
