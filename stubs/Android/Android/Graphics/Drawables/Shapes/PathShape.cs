// Stand-in for android.graphics.drawable.shapes.PathShape.
namespace Android.Graphics.Drawables.Shapes
{
    public class PathShape : Shape
    {
        public PathShape(Path path, float standardWidth, float standardHeight)
        {
            Path = path;
            Resize(standardWidth, standardHeight);
        }

        public Path Path { get; }
    }
}
