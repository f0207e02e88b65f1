/*
 * Builds PaintKey values for fill paints from a color, a color resource id or LineParameters, and
 * resolves them through a PaintCache so equal parameters can share a cached Paint. Every public
 * overload funnels into the private color/width/line-type method. That method passes no fill type,
 * so the PaintKey default applies.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintCacheFillExtensions
    {
        /// <summary>
        /// The line type defaults to the enum's default value when a caller passes none.
        /// </summary>
        private static Paint GetImmutableFillPaint(this PaintCache paintCache, Color color, float stokeWidth, LineType type = default)
        {
            var paintKey = new PaintKey(
                color.ToPclColor(),
                stokeWidth,
                lineType: type);

            return paintCache.GetImmutablePaint(paintKey);
        }

        public static Paint GetImmutableFillPaint(this PaintCache paintCache, int colorId, float strokeWidth)
        {
            // The resource id is resolved to a Color before the key is built.
            var color = colorId.ColorFromResourceId();
            return GetImmutableFillPaint(paintCache, color, strokeWidth);
        }

        public static Paint GetImmutableFillPaint(this PaintCache paintCache, Color color)
        {
            // Plain color fills use a stroke width of 0.
            return GetImmutableFillPaint(paintCache, color, 0);
        }
        
        public static Paint GetImmutableFillPaint(this PaintCache paintCache, LineParameters lineParameters)
        {
            // LineParameters supplies the color, the pixel width and the line type together, so
            // two drawings with equal parameters get the same cached fill paint.
            return GetImmutableFillPaint(paintCache, lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType);
        }
            
        public static Paint GetImmutableFillPaint(this PaintCache paintCache, int colorId)
        {
            return GetImmutableFillPaint(paintCache, colorId.ColorFromResourceId());
        }
    }
}
