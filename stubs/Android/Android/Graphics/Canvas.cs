// Stand-in for android.graphics.Canvas: a renderer that keeps its size, save stack and clip, and draws nothing.
using System.Collections.Generic;

namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        private readonly Stack<RectF> _saved = new Stack<RectF>();
        private RectF _clip;

        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            SetBitmap(bitmap);
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int Density { get; set; }

        public int SaveCount => _saved.Count + 1;

        public Bitmap Bitmap { get; private set; }

        public void SetBitmap(Bitmap bitmap)
        {
            Bitmap = bitmap;
            Width = bitmap?.Width ?? 0;
            Height = bitmap?.Height ?? 0;
            _clip = new RectF(0, 0, Width, Height);
        }

        /// <summary>The host sets the size of the view being drawn.</summary>
        internal void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
            _clip = new RectF(0, 0, width, height);
        }

        public int Save()
        {
            _saved.Push(_clip == null ? null : new RectF(_clip.Left, _clip.Top, _clip.Right, _clip.Bottom));
            return _saved.Count;
        }

        public void Restore()
        {
            if (_saved.Count > 0)
            {
                _clip = _saved.Pop();
            }
        }

        public void RestoreToCount(int saveCount)
        {
            while (_saved.Count >= saveCount && _saved.Count > 0)
            {
                Restore();
            }
        }

        public bool ClipRect(float left, float top, float right, float bottom)
        {
            _clip = new RectF(left, top, right, bottom);
            return right > left && bottom > top;
        }

        public bool ClipRect(RectF rect) => ClipRect(rect.Left, rect.Top, rect.Right, rect.Bottom);

        public bool ClipRect(Rect rect) => ClipRect(rect.Left, rect.Top, rect.Right, rect.Bottom);

        public bool ClipRect(int left, int top, int right, int bottom) => ClipRect((float)left, top, right, bottom);

        public bool ClipPath(Path path) => true;

        public bool ClipPath(Path path, Region.Op op) => true;

        public bool GetClipBounds(Rect bounds)
        {
            var clip = _clip ?? new RectF(0, 0, Width, Height);
            bounds.Set((int)clip.Left, (int)clip.Top, (int)clip.Right, (int)clip.Bottom);
            return clip.Right > clip.Left && clip.Bottom > clip.Top;
        }

        public void Translate(float dx, float dy)
        {
        }

        public void Scale(float sx, float sy)
        {
        }

        public void Rotate(float degrees)
        {
        }

        public void Rotate(float degrees, float px, float py)
        {
        }

        public void Concat(Matrix matrix)
        {
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawColor(Color color, PorterDuff.Mode mode)
        {
        }

        public void DrawRGB(int r, int g, int b)
        {
        }

        public void DrawPaint(Paint paint)
        {
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawLines(float[] pts, Paint paint)
        {
        }

        public void DrawPoint(float x, float y, Paint paint)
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

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawOval(RectF oval, Paint paint)
        {
        }

        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawText(string text, int start, int end, float x, float y, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
        }
    }
}
