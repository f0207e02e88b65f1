// Stand-in for android.graphics.Canvas: a renderer that keeps its size and draws nothing, noting only the area drawn on.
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

        /// <summary>The area drawn on since the host last cleared it (null while nothing was drawn): where the view shows something.</summary>
        internal RectF Drawn { get; set; }

        /// <summary>
        /// No clip is applied, so later drawing is not cut to the path, and true is always
        /// returned; Android returns false when the resulting clip is empty.
        /// </summary>
        public bool ClipPath(Path path, Region.Op op) => true;

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
            Include(startX, startY, stopX, stopY);
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
            Include(left, top, right, bottom);
        }

        public void DrawRect(RectF rect, Paint paint)
        {
            Include(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public void DrawRect(Rect rect, Paint paint)
        {
            Include(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint)
        {
            Include(left, top, right, bottom);
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
            Include(cx - radius, cy - radius, cx + radius, cy + radius);
        }

        public void DrawPath(Path path, Paint paint)
        {
            if (path.Bounds is RectF bounds)
            {
                Include(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
            }
        }

        /// <summary>
        /// Only the anchor point is recorded, while Android draws glyphs that extend from this
        /// baseline point by the text's width and height.
        /// </summary>
        public void DrawText(string text, float x, float y, Paint paint)
        {
            Include(x, y, x, y);
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            Include(left, top, left + bitmap.Width, top + bitmap.Height);
        }
    
        private void Include(float left, float top, float right, float bottom)
        {
            var (l, r) = (System.Math.Min(left, right), System.Math.Max(left, right));
            var (t, b) = (System.Math.Min(top, bottom), System.Math.Max(top, bottom));
            Drawn = Drawn == null ? new RectF(l, t, r, b) : new RectF(System.Math.Min(Drawn.Left, l), System.Math.Min(Drawn.Top, t), System.Math.Max(Drawn.Right, r), System.Math.Max(Drawn.Bottom, b));
        }
    }
}
