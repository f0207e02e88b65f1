/*
 * Drawing surface used by the chart renderers. Every coordinate and size is in pixels, bounded by
 * Width and Height, and each call names its paint by a PaintKey rather than passing a platform
 * paint.
 */
using System.Drawing;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// A platform canvas addressed in pixels, drawn on with cached paints.
    /// </summary>
    public interface IPixelCanvas
    {
        float Width { get; }

        float Height { get; }

        void DrawLine(float x1, float y1, float x2, float y2, PaintKey paintKey);

        void DrawRectangle(float left, float top, float right, float bottom, PaintKey paintKey);

        void DrawCircle(float centerX, float centerY, float radius, PaintKey paintKey);

        void DrawPath(PointF[] points, PaintKey paintKey);

        void DrawText(string text, float x, float y, PaintKey paintKey);

        /// <summary>
        /// Returns the pixel size of the text under the given paint, which renderers use to size a
        /// label's background before drawing the text.
        /// </summary>
        SizeF MeasureText(string text, PaintKey paintKey);
    }
}
