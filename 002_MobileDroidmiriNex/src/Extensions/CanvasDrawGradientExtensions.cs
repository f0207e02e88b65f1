/*
 * Canvas helpers that fill chart shapes: a vertical gradient under a line, and a solid area with a
 * second area cut out. Both take their closed outline from GetPathFromPoints, which drops the line
 * to the canvas bottom at each end.
 */
using Android.Graphics;
using Core.Framework.Extension.Chart;
using Mobile.Droid.miriNex.Services.Cache;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Paint = Android.Graphics.Paint;
using Path = Android.Graphics.Path;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Extensions;

public static class CanvasDrawGradientExtensions
{
    private static void DrawGradient(this Canvas canvas, Path gradientPath, float highestYPixel, Color startColor, Color stopColor)
    {
        Paint paint = new();
        paint.SetStyle(Paint.Style.Fill);
        // The gradient runs from the topmost point down to the canvas bottom; a NaN Y makes
        // Math.Min return NaN, so the gradient then starts at the top edge.
        paint.SetShader(new LinearGradient(0f, float.IsNaN(highestYPixel) ? 0f : highestYPixel, 0f, canvas.Height, startColor, stopColor,
            Shader.TileMode.Clamp));
        canvas.DrawPath(gradientPath, paint);
    }

    /// <summary>
    /// Fills the area under points except where it overlaps the area under clipPoints. The
    /// Difference clip stays on the canvas after return and limits later drawing unless the caller
    /// saves and restores state.
    /// </summary>
    public static void DrawClippedAreas(this Canvas canvas, [NotNull] List<PointF> points, [NotNull] List<PointF> clipPoints, Color color)
    {
        using var areaPath = canvas.GetPathFromPoints(points.ToArray(), out _);
        using var areaClipPath = canvas.GetPathFromPoints(clipPoints.ToArray(), out _);

        // Paint
        var paint = PaintCache.Instance.GetImmutableFillPaint(color);

        // Define
        canvas.ClipPath(areaClipPath, Region.Op.Difference);

        // Draw
        canvas.DrawPath(areaPath, paint);
    }

    public static void DrawGradient(this Canvas canvas, [NotNull] IList<PointF> points, Color startColor, Color stopColor)
    {
        using var gradientPath = canvas.GetPathFromPoints(points, out var highestYPixel);
        canvas.DrawGradient(gradientPath, highestYPixel, startColor, stopColor);
    }

    /// <summary>
    /// For canvas height 100 and points (0,40),(10,20) the path runs (0,100), (0,40), (10,20),
    /// (10,100), and highestYPixel becomes 20, the smallest Y. With no points the path is empty and
    /// highestYPixel stays at the height.
    /// </summary>
    private static Path GetPathFromPoints(this Canvas canvas, [NotNull] IList<PointF> points, out float highestYPixel)
    {
        Path path = new Path();
        highestYPixel = canvas.Height;

        for (var i = 0; i < points.Count; i++)
        {
            var xCoord = points[i].X;
            var yCoord = points[i].Y;

            highestYPixel =  Math.Min(yCoord, highestYPixel);

            // Starting
            if (i == 0)
            {
                // Begin path
                path.MoveTo(xCoord, canvas.Height);
            }

            path.LineTo(xCoord, yCoord);

            // Ending from the last point
            if (i == points.Count - 1)
            {
                path.LineTo(xCoord, canvas.Height);
            }
        }
        return path;
    }
}
