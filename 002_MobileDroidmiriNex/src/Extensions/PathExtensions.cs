/*
 * Lets a Path move to, or draw a line to, a PixelCoordinates point by narrowing its double X and Y
 * to float. CanvasExtensions builds its segments with these two calls in MoveTo-then-LineTo order.
 */
using Android.Graphics;
using Common.Domain.Geometry;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PathExtensions
    {
        public static void MoveTo(this Path linePath, PixelCoordinates pixelCoordinates)
        {
            linePath.MoveTo(
                pixelCoordinates.X.ToFloat(),
                pixelCoordinates.Y.ToFloat());
        }

        public static void LineTo(this Path linePath, PixelCoordinates pixelCoordinates)
        {
            linePath.LineTo(
                pixelCoordinates.X.ToFloat(),
                pixelCoordinates.Y.ToFloat());
        }
    }
}
