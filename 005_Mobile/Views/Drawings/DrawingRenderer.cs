/*
 * Each drawing is stroked with a paint built from its colour, width and dash. The per-type Render
 * draws it and returns the pixel points that the outer Render marks with dots when the drawing is
 * selected. TryGet is the single projection step: a point counts only if both its time and its
 * price map to pixels, and the guarded switch cases skip any drawing whose required points do not.
 * Horizontal and vertical lines project a single coordinate and span the whole canvas.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Views.Drawings
{
    /// <summary>
    /// Paints every kind of chart drawing in its colour, width and dash: lines, rays and arrows, rectangles,
    /// triangles, Fibonacci levels, price channels; a selected drawing also gets a dot on each of its points.
    /// Points without a price or time are skipped.
    /// </summary>
    [Export(typeof(IDrawingRenderer))]
    public sealed class DrawingRenderer : IDrawingRenderer
    {
        private const float DotRadiusInDiu = 5;
        private const float ArrowLengthInDiu = 12;

        public void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args)
        {
            foreach (var model in renderingModels)
            {
                var drawing = model.Drawing;
                // The width is at least 1 before conversion. A positive LineDash gives a dash and
                // a gap of that length; otherwise the line is solid.
                var stroke = new PaintKey(drawing.Color, Math.Max(1, drawing.LineWidth).ToPixelsFloat(), FillType.Stroke, isAntiAlias: true,
                                          lineType: drawing.LineDash > 0 ? LineType.Dash(drawing.LineDash.ToPixelsFloat()) : LineType.Solid);
                var points = Render(drawing, stroke, ref args);
                // For a line that spans the canvas, the returned point is its middle, so a
                // selected horizontal line gets one dot at mid-width.
                if (model.IsSelected)
                {
                    var dot = new PaintKey(drawing.Color, isAntiAlias: true);
                    foreach (var point in points)
                    {
                        args.Canvas.DrawCircle(point.X, point.Y, DotRadiusInDiu.ToPixelsFloat(), dot);
                    }
                }
            }
        }

        private static List<PointF> Render(IMainThreadDrawing drawing, PaintKey stroke, ref DrawingsRendererArgs args)
        {
            var canvas = args.Canvas;
            var points = new List<PointF>();
            switch (drawing)
            {
                // The when clause rejects a line whose price has no pixel, so nothing is drawn and
                // no point is returned.
                case IHorizontalLine horizontalLine when args.GetY(horizontalLine.Price) is float y:
                    canvas.DrawLine(0, y, canvas.Width, y, stroke);
                    points.Add(new PointF(canvas.Width / 2, y));
                    break;
                case IVerticalLine verticalLine when args.GetX(verticalLine.DateTime) is float x:
                    canvas.DrawLine(x, 0, x, canvas.Height, stroke);
                    points.Add(new PointF(x, canvas.Height / 2));
                    break;
                case IMainThreadBeam beam when TryGet(beam.StartPoint, ref args, out var start) && TryGet(beam.EndPoint, ref args, out var end):
                    // A ray runs from start through end for Width + Height pixels, which is longer
                    // than the canvas diagonal, so from a start on the canvas it always reaches
                    // past the edge. Other beams stop at end.
                    var last = drawing.DrawingType == DrawingType.Ray ? Extend(start, end, canvas.Width + canvas.Height) : end;
                    canvas.DrawLine(start.X, start.Y, last.X, last.Y, stroke);
                    if (drawing.DrawingType == DrawingType.ArrowLine)
                    {
                        DrawArrowHead(canvas, start, end, stroke);
                    }

                    points.Add(start);
                    points.Add(end);
                    break;
                case IMainThreadRectangle rectangle when TryGet(rectangle.StartPoint, ref args, out var start) && TryGet(rectangle.EndPoint, ref args, out var end):
                    // The corners are sorted, so the rectangle comes out the same whichever way it
                    // was dragged.
                    canvas.DrawRectangle(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y), stroke);
                    points.Add(start);
                    points.Add(end);
                    break;
                // Two projected points are enough to draw. If the third point is missing, the
                // outline goes out along one side and straight back.
                case IMainThreadTriangle triangle when TryGet(triangle.FirstPoint, ref args, out var first) && TryGet(triangle.SecondPoint, ref args, out var second):
                    points.Add(first);
                    points.Add(second);
                    if (TryGet(triangle.ThirdPoint, ref args, out var third))
                    {
                        points.Add(third);
                    }

                    // The first point is appended to a copy to close the outline; the returned
                    // list keeps each point once.
                    var outline = new List<PointF>(points) { first };
                    canvas.DrawPath(outline.ToArray(), stroke);
                    break;
                case IMainThreadFibonacciRetracement fibonacci when TryGet(fibonacci.StartPoint, ref args, out var start) && TryGet(fibonacci.EndPoint, ref args, out var end):
                    DrawFibonacciLevels(fibonacci, start, end, stroke, ref args);
                    points.Add(start);
                    points.Add(end);
                    break;
                case IMainThreadEquidistantPriceChannel channel when TryGet(channel.StartPoint, ref args, out var start) && TryGet(channel.EndPoint, ref args, out var end):
                    canvas.DrawLine(start.X, start.Y, end.X, end.Y, stroke);
                    // The offset is the pixel distance between the start price and that price plus
                    // Distance. With the start at y 200 and the shifted price at y 160, the offset
                    // is -40. If the shifted price has no pixel, the offset is 0.
                    var shift = args.GetY(channel.StartPoint.Price + channel.Distance) - start.Y ?? 0;
                    canvas.DrawLine(start.X, start.Y + shift, end.X, end.Y + shift, stroke);
                    points.Add(start);
                    points.Add(end);
                    // The third dot sits at the middle of the shifted line.
                    points.Add(new PointF((start.X + end.X) / 2, (start.Y + end.Y) / 2 + shift));
                    break;
            }

            return points;
        }

        /// <summary>
        /// Draws one horizontal line per displayed level across the span between the two points.
        /// Each line is labelled with its percentage and, when prices are requested and a y
        /// transformation exists, with the price at that pixel.
        /// </summary>
        private static void DrawFibonacciLevels(IMainThreadFibonacciRetracement fibonacci, PointF start, PointF end, PaintKey stroke, ref DrawingsRendererArgs args)
        {
            float left = Math.Min(start.X, end.X);
            float right = Math.Max(start.X, end.X);
            var text = new PaintKey(fibonacci.Color, textSize: 10f.ToPixelsFloat(), isAntiAlias: true, isText: true);
            foreach (var level in fibonacci.Levels)
            {
                if (!level.IsDisplayed)
                {
                    continue;
                }

                // 0 lies on the end point, 1 on the start point.
                float y = end.Y + (start.Y - end.Y) * (float)level.Percentage;
                // With the start at y 100 and the end at y 300, level 0.618 lies at 300 - 200 ×
                // 0.618 = 176.4.
                args.Canvas.DrawLine(left, y, right, y, stroke);
                // 0.618 gives "61.8%" and 0.5 gives "50%", because the format drops a zero
                // decimal.
                string label = (level.Percentage * 100).ToString("0.#") + "%";
                if (fibonacci.ShowPrices && args.PanelContext.YTransformation != null)
                {
                    label += " (" + args.PanelContext.YTransformation.GetPriceByPixel(y).ToString("F" + (args.PanelContext.ScalePrecisionValueSource?.Value ?? 5)) + ")";
                }

                args.Canvas.DrawText(label, left, y - 2, text);
            }
        }

        /// <summary>
        /// Two strokes leave the end point at ±150° from the start-to-end direction, so they fold
        /// back along the line as a head ArrowLengthInDiu long.
        /// </summary>
        private static void DrawArrowHead(IPixelCanvas canvas, PointF start, PointF end, PaintKey stroke)
        {
            double angle = Math.Atan2(end.Y - start.Y, end.X - start.X);
            float length = ArrowLengthInDiu.ToPixelsFloat();
            foreach (double side in new[] { Math.PI * 5 / 6, -Math.PI * 5 / 6 })
            {
                canvas.DrawLine(end.X, end.Y, end.X + (float)(length * Math.Cos(angle + side)), end.Y + (float)(length * Math.Sin(angle + side)), stroke);
            }
        }

        /// <summary>
        /// Moves length pixels from start along the unit direction towards end. Coinciding points
        /// have no direction, so end is returned as is.
        /// </summary>
        private static PointF Extend(PointF start, PointF end, float length)
        {
            float dx = end.X - start.X, dy = end.Y - start.Y;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy);
            return distance == 0 ? end : new PointF(start.X + dx / distance * length, start.Y + dy / distance * length);
        }

        /// <summary>
        /// Yields a pixel only when both time and price project. A null point passes null to both
        /// lookups.
        /// </summary>
        private static bool TryGet(IPoint point, ref DrawingsRendererArgs args, out PointF pixel)
        {
            var x = args.GetX(point?.DateTime);
            var y = args.GetY(point?.Price);
            pixel = x.HasValue && y.HasValue ? new PointF(x.Value, y.Value) : default;
            return x.HasValue && y.HasValue;
        }
    }
}
