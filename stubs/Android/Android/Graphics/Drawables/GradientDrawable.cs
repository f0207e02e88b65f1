// Stand-in for android.graphics.drawable.GradientDrawable: keeps shape, fill and stroke.
namespace Android.Graphics.Drawables
{
    public class GradientDrawable : Drawable
    {
        public ShapeType Shape { get; private set; }

        public Color Color { get; private set; }

        public int StrokeWidth { get; private set; }

        public Color StrokeColor { get; private set; }

        public float CornerRadius { get; private set; }

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetColor(int argb) => Color = new Color(argb);

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public void SetCornerRadius(float radius) => CornerRadius = radius;
    }
}
