// Stand-in for android.graphics.drawable.ShapeDrawable.
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables
{
    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable()
        {
        }

        public ShapeDrawable(Shape shape)
        {
            Shape = shape;
        }

        public Shape Shape { get; set; }

        public Paint Paint { get; } = new Paint();

        public override int Alpha
        {
            get => Paint.Alpha;
            set => Paint.Alpha = value;
        }

        /// <summary>
        /// Android instead returns the drawable's own intrinsic width, 0 unless set, not the
        /// shape's.
        /// </summary>
        public override int IntrinsicWidth => Shape == null ? -1 : (int)Shape.Width;

        public override int IntrinsicHeight => Shape == null ? -1 : (int)Shape.Height;
    }
}
