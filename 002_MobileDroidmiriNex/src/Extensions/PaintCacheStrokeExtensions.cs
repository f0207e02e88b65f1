/*
 * Builds stroke-style PaintKey values and resolves them through a PaintCache. Callers choose the
 * color directly or by resource id, the width explicitly, from LineParameters or from
 * DefaultLineWidthProvider, the line type, and whether anti-aliasing is on. Most overloads
 * delegate to the fully parameterized method. The single-color overload with a line type and the
 * rectangle overload build their keys directly.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintCacheStrokeExtensions
    {
        /// <summary>
        /// Fully parameterized core: all key fields are explicit and dither is off unless
        /// requested.
        /// </summary>
        public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, float stokeWidth, LineType lineType, bool antiAlias, bool dither = false)
        {
            var paintKey = new PaintKey(
                color.ToPclColor(),
                stokeWidth,
                FillType.Stroke,
                antiAlias,
                lineType: lineType,
                dither: dither);

            return paintCache.GetImmutablePaint(paintKey);
        }

        public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color)
        {
            // A bare color means a solid line at the default width.
            return paintCache.GetImmutableStrokePaint(color, LineType.Solid);
        }

        public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, LineType lineType)
        {
            // Default width and no anti-aliasing; the key differs from the core overload's only in
            // that dither is left to the PaintKey default.
            var paintKey = new PaintKey(
                color.ToPclColor(),
                GetDefaultLineWidth(),
                FillType.Stroke,
                false,
                lineType: lineType);

            return paintCache.GetImmutablePaint(paintKey);
        }

        public static Paint GetImmutableStrokeRectanglePaint(this PaintCache paintCache, Color color)
        {
            // Same as the color overload, but with anti-aliasing on and no line type, so the
            // PaintKey default line type applies.
            var paintKey = new PaintKey(
                color.ToPclColor(),
                GetDefaultLineWidth(),
                FillType.Stroke,
                true);

            return paintCache.GetImmutablePaint(paintKey);
        }

        public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, float stokeWidth)
        {
            // Explicit width, solid, with anti-aliasing and dither off.
            return paintCache.GetImmutableStrokePaint(color, stokeWidth, LineType.Solid, false, false);
        }

        public static Paint GetImmutableStrokePaint(this PaintCache paintCache, LineParameters lineParameters)
        {
            // LineParameters supplies the color, width and line type; anti-aliasing stays off.
            return paintCache.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, false, false);
        }

        public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, Color color)
        {
            // Anti-aliased solid stroke at the default width.
            return paintCache.GetImmutableStrokePaint(color, GetDefaultLineWidth(), LineType.Solid, true);
        }

        public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, LineParameters lineParameters)
        {
            // Same as the LineParameters overload above, but with anti-aliasing on.
            return paintCache.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, true, false);
        }

        private static float GetDefaultLineWidth()
        {
            // The width is queried from the provider on each call; this class stores no width.
            return DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
        }
        
        public static Paint GetImmutableStrokePaint(this PaintCache paintCache, int colorId)
        {
            // The resource id is resolved first, then treated like the plain color overload: a
            // solid line at the default width.
            var color = colorId.ColorFromResourceId();
            return GetImmutableStrokePaint(paintCache, color);
        }

        public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, int colorId)
        {
            var color = colorId.ColorFromResourceId();
            return paintCache.GetImmutableAntiAliasedStrokePaint(color);
        }
    }
}
