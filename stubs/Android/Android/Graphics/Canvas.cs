// Stand-in for android.graphics.Canvas: a renderer that keeps its size and draws nothing.
namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            SetSize(bitmap.Width, bitmap.Height);
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>The host sets the size of the view being drawn.</summary>
        internal void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public bool ClipPath(Path path, Region.Op op) => true;

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRect(Rect rect, Paint paint)
        {
        }

        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }
    }
}
