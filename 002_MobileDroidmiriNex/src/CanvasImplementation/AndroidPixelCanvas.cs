using System.Collections.Generic;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    /// <summary>
    /// The cross-platform pixel canvas over an Android canvas: shapes are drawn in pixels with the
    /// cached paint of each paint key, and text is measured with room for any digits (see
    /// GetMaxTextBounds) through the caller's cache.
    /// </summary>
    public sealed class AndroidPixelCanvas : IPixelCanvas
    {
        private readonly Canvas _canvas;
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache;

        public AndroidPixelCanvas(Canvas canvas, Dictionary<StringPaintKeyKey, Rect> maxTextBoundsCache)
        {
            _canvas = canvas;
            _maxTextBoundsCache = maxTextBoundsCache;
        }

        public float Width => _canvas.Width;

        public float Height => _canvas.Height;

        public void DrawLine(float x1, float y1, float x2, float y2, PaintKey paintKey)
        {
            _canvas.DrawLine(x1, y1, x2, y2, PaintCache.Instance.GetImmutablePaint(paintKey));
        }

        public void DrawRectangle(float left, float top, float right, float bottom, PaintKey paintKey)
        {
            _canvas.DrawRect(left, top, right, bottom, PaintCache.Instance.GetImmutablePaint(paintKey));
        }

        public void DrawCircle(float centerX, float centerY, float radius, PaintKey paintKey)
        {
            _canvas.DrawCircle(centerX, centerY, radius, PaintCache.Instance.GetImmutablePaint(paintKey));
        }

        /// <summary>
        /// A line through the points; with a filling paint the outline is closed and filled.
        /// </summary>
        public void DrawPath(PointF[] points, PaintKey paintKey)
        {
            if (points == null || points.Length == 0)
            {
                return;
            }

            var paint = PaintCache.Instance.GetImmutablePaint(paintKey);
            using var path = new Path();
            path.MoveTo(points[0].X, points[0].Y);
            for (var i = 1; i < points.Length; i++)
            {
                path.LineTo(points[i].X, points[i].Y);
            }

            if (paint.GetStyle() != Paint.Style.Stroke)
            {
                path.Close();
            }

            _canvas.DrawPath(path, paint);
        }

        public void DrawText(string text, float x, float y, PaintKey paintKey)
        {
            _canvas.DrawText(text, x, y, PaintCache.Instance.GetImmutablePaint(paintKey));
        }

        public System.Drawing.SizeF MeasureText(string text, PaintKey paintKey)
        {
            var bounds = paintKey.GetMaxTextBounds(text, _maxTextBoundsCache);
            return new System.Drawing.SizeF(bounds.Width(), bounds.Height());
        }
    }
}
