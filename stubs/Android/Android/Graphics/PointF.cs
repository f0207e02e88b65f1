// Stand-in for android.graphics.PointF.
namespace Android.Graphics
{
    public class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;

        public PointF()
        {
        }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public void Set(float x, float y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => $"PointF({X}, {Y})";
    }
}
