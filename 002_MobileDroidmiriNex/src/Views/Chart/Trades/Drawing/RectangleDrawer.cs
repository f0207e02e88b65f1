/*
 * Draws a horizontal row of drawable items inside a filled, optionally outlined box and reports
 * where the row ended. The box is as tall as the tallest item's MinHeight and as wide as the sum
 * of item widths, and it starts at a fixed left margin. It is either centred on a given y pixel or
 * placed at the top. MeasureBounds computes the same box without drawing and pads it by the stroke
 * width.
 */
using System.Drawing;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using RectangleF = System.Drawing.RectangleF;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    public class RectangleDrawer
    {
        private readonly float _bigMargin;
        private readonly float _cornerRadius;

        public RectangleDrawer(Resources resources)
        {
            _bigMargin = resources.GetDimension(Resource.Dimension.trade_information_view_big_margin);
            _cornerRadius = resources.GetDimension(Resource.Dimension.special_hint_view_cornerRadius);
        }

        public RectangleDrawResult DrawFromRectangleCenter(IDrawableItem[] items, Canvas canvas, float yPixel, Paint rectangleStrokePaint, Paint rectangleFillPaint)
        {
            return Draw(items, canvas, yPixel, false, rectangleStrokePaint, rectangleFillPaint);
        }

        public RectangleDrawResult DrawFromRectangleTop(IDrawableItem[] items, Canvas canvas, Paint rectangleStrokePaint, Paint rectangleFillPaint)
        {
            // In top mode the box starts one stroke width down, so an outline drawn on its top
            // edge stays within the canvas.
            float strokeWidth = rectangleStrokePaint?.StrokeWidth ?? 0f;
            return Draw(items, canvas, strokeWidth, true, rectangleStrokePaint, rectangleFillPaint);
        }

        private RectangleDrawResult Draw(IDrawableItem[] items, Canvas canvas, float yPixel, bool fromTop, Paint rectangleStrokePaint, Paint rectangleFillPaint)
        {
            var roundingRectangle = GetRoundingRectangle(items, yPixel, fromTop);
            // The float-coordinate DrawRoundRect overload needs API 21; older devices get square
            // corners.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                canvas.DrawRoundRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, _cornerRadius, _cornerRadius, rectangleFillPaint);
            }
            else
            {
                canvas.DrawRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, rectangleFillPaint);
            }

            if (rectangleStrokePaint != null)
            {
                if ((int)Build.VERSION.SdkInt >= 21)
                {
                    canvas.DrawRoundRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, _cornerRadius, _cornerRadius, rectangleStrokePaint);
                }
                else
                {
                    canvas.DrawRect(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right, roundingRectangle.Bottom, rectangleStrokePaint);
                }
            }

            var drawingArgs = new DrawingArgs
            {
                Canvas = canvas,
                RoundingRectangle = roundingRectangle,
                X = roundingRectangle.Left
            };

            // Items are drawn left to right, and X advances by each item's width (null counts as
            // 0). After the loop X equals the box's right edge.
            foreach (var item in items)
            {
                item.Draw(drawingArgs);
                drawingArgs.X += item.Width ?? 0f;
            }

            return new RectangleDrawResult(drawingArgs.X, new RectangleF(roundingRectangle.Left, roundingRectangle.Top, roundingRectangle.Right - roundingRectangle.Left, roundingRectangle.Bottom - roundingRectangle.Top));
        }

        public RectangleF MeasureBounds(IDrawableItem[] items, Paint rectangleStrokePaint)
        {
            float strokeWidth = rectangleStrokePaint?.StrokeWidth ?? 0f;
            var roundingRectangle = GetRoundingRectangle(items, strokeWidth, true);
            // With stroke 2 and the example box (8,2)-(68,22), the measured bounds grow by one
            // stroke on each side to x 6, y 0, width 64, height 24.
            return new RectangleF(roundingRectangle.Left - strokeWidth, roundingRectangle.Top - strokeWidth, roundingRectangle.Right - roundingRectangle.Left + 2f * strokeWidth, roundingRectangle.Bottom - roundingRectangle.Top + 2f * strokeWidth);
        }

        private RectF2 GetRoundingRectangle(IDrawableItem[] items, float yPixel, bool fromTop)
        {
            // items must be non-empty, because Max throws on an empty sequence. Example: margin 8
            // and items 10×0, 40×20, 10×16 (width×MinHeight) give height 20, left 8 and right 68;
            // centred on y 100, the box spans 90 to 110.
            float height = items.Select(i => i.MinHeight ?? 0f).Max();
            float left = _bigMargin;
            float top = fromTop ? yPixel : yPixel - height / 2f;
            float bottom = top + height;
            float right = left + items.Sum(i => i.Width ?? 0f);

            return new RectF2(left, top, right, bottom);
        }
    }
}
