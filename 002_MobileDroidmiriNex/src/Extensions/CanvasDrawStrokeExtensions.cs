/*
 * Draws chart lines with a cached anti-aliased stroke paint, either from a ready Path or from
 * points joined in list order.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Android.Graphics;
using Core.Framework.Extension.Chart;
using Mobile.Droid.miriNex.Services.Cache;
using Path = Android.Graphics.Path;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Extensions;

public static class CanvasDrawStrokeExtensions
{
    public static void DrawStroke(this Canvas canvas, Path strokePath, Color color)
    {
        var paint = PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(color);
        canvas.DrawPath(strokePath, paint);
    }

    /// <summary>
    /// This path stays open and follows only the points; an empty list draws nothing and a single
    /// point just moves the pen.
    /// </summary>
    public static void DrawStroke(this Canvas canvas, [NotNull] IList<PointF> points, Color color)
    {
        using var path = new Path();

        for (var i = 0; i < points.Count; i++)
        {
            var xCoord = points[i].X;
            var yCoord = points[i].Y;

            if (i == 0)
            {
                // begin path
                path.MoveTo(xCoord, yCoord);
            }
            else
            {
                path.LineTo(xCoord, yCoord);
            }
        }

        canvas.DrawStroke(path, color);
    }
}
