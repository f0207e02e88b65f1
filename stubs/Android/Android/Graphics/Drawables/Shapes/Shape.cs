// Stand-in for android.graphics.drawable.shapes.Shape.
namespace Android.Graphics.Drawables.Shapes
{
    public class Shape : Java.Lang.Object
    {
        public float Width { get; private set; }

        public float Height { get; private set; }

        /// <summary>
        /// Negative sizes are kept here; Android clamps them to 0.
        /// </summary>
        public void Resize(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }
}
