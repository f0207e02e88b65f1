/*
 * Draws chart-drawing decorations on an Android Canvas: anchor circles, aura strokes, plain line
 * segments and text labels for vectors and level lines. Paints come either from PaintFactory keys
 * resolved through the shared immutable paint cache or from LineParameters. Each segment is drawn
 * through a short-lived Path built with the PixelCoordinates MoveTo/LineTo helpers. The trend-line
 * helper draws three anchors by reusing the single-point overloads.
 */
using Android.Graphics;
using Common.Domain.Geometry;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class CanvasExtensions
    {
        public static void DrawAnchorPoint(this Canvas canvas, float x, float y)
        {
            var circlePaint = PaintFactory.CreateForDrawingAnchorPoint().GetImmutablePaint();
            // The radius of 5 goes through ScaleExtensions.ToPixels, so the circle's on-screen
            // size follows that scale and is not a fixed 5 px.
            float circleRadius = ScaleExtensions.ToPixels(5).ToFloat();
            canvas.DrawCircle(x, y, circleRadius, circlePaint);
        }

        public static void DrawAura(this Canvas canvas, Color color, PixelCoordinates startPoint, PixelCoordinates endPoint, bool isDoubleWidth = false)
        {
            // Only the key is built here; the Paint itself is looked up in the cache just before
            // drawing.
            var paintKey = PaintFactory.CreateForDrawingAuraStroke(isDoubleWidth, color, Cap.Round);
            // Path wraps a native object, so the using declaration releases it when the method
            // returns.
            using var path = new Path();
            path.MoveTo(startPoint);
            path.LineTo(endPoint);
            canvas.DrawPath(path, paintKey.GetImmutablePaint());
        }

        public static void DrawStrokeLineForDrawing(this Canvas canvas, PixelCoordinates startCoordinates, PixelCoordinates endCoordinates, LineParameters lineParameters)
        {
            using var path = new Path();
            path.MoveTo(startCoordinates);
            path.LineTo(endCoordinates);

            var paint = lineParameters.CreateLinePaint(true);

            canvas.DrawPath(path, paint);
        }

        public static void DrawAnchorPoint(this Canvas canvas, PixelCoordinates startPoint)
        {
            canvas.DrawAnchorPoint(startPoint.X.ToFloat(), startPoint.Y.ToFloat());
        }

        public static void DrawAnchorPointsForTrendLine(this Canvas canvas, PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            canvas.DrawAnchorPoint(startPoint);
            canvas.DrawAnchorPoint(endPoint);
            // Midpoint of the two ends, e.g. (0,0) and (100,40) give (50,20).
            var middlePoint = (startPoint + endPoint) / 2d;
            canvas.DrawAnchorPoint(middlePoint);
        }

        public static void DrawTextForVector(this Canvas canvas, string text, PixelCoordinates baseLocation, bool isAboveForBaseLocation, LineParameters lineParameters)
        {
            var textPaint = PaintFactory.CreateForText(lineParameters.Color).GetImmutablePaint();
            using var textBounds = new Rect();
            textPaint.GetTextBounds(text, 0, text.Length, textBounds);
            // Moves the text left by its own width so it ends at the base X, e.g. base X 200 and
            // width 40 start it at 160.
            float x = (float)baseLocation.X - textBounds.Width();
            // DrawText takes the baseline as y, so "above" lifts the baseline one text height
            // above the point. "Below" drops it two heights under the point, leaving a gap about
            // one line high.
            float y = isAboveForBaseLocation
                ? (float)baseLocation.Y - textBounds.Height()
                : (float)baseLocation.Y + 2 * textBounds.Height();
            canvas.DrawText(text, x, y, textPaint);
        }

        public static void DrawTextForLevelLine(this Canvas canvas, PixelCoordinates startPoint, LineParameters lineParameters, string text)
        {
            var textPaint = PaintFactory.CreateForText(lineParameters.Color).GetImmutablePaint();
            using var textBounds = new Rect();
            textPaint.GetTextBounds(text, 0, text.Length, textBounds);
            // Text starts 9 px right of the start point; when X is zero or negative it is pinned
            // at x = 9 so it stays on screen.
            float x = startPoint.X > 0d ? (float)startPoint.X + 9f : 9f;
            // Baseline one text height below the start point, so the label sits just under the
            // line.
            float y = (float)startPoint.Y + textBounds.Height();
            canvas.DrawText(text, x, y, textPaint);
        }
    }
}
