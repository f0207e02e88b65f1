// Stand-in for android.graphics.Matrix: a scale and translation.
namespace Android.Graphics
{
    public class Matrix : Java.Lang.Object
    {
        public float ScaleX { get; private set; } = 1f;

        public float ScaleY { get; private set; } = 1f;

        public float TranslateX { get; private set; }

        public float TranslateY { get; private set; }

        public void SetScale(float sx, float sy, float px, float py) => Set(sx, sy, px - sx * px, py - sy * py);

        public void MapPoints(float[] pts)
        {
            for (var i = 0; i + 1 < pts.Length; i += 2)
            {
                pts[i] = pts[i] * ScaleX + TranslateX;
                pts[i + 1] = pts[i + 1] * ScaleY + TranslateY;
            }
        }

        private void Set(float sx, float sy, float tx, float ty)
        {
            ScaleX = sx;
            ScaleY = sy;
            TranslateX = tx;
            TranslateY = ty;
        }
    }
}
