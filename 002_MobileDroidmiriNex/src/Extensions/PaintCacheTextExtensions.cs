/*
 * Resolves text paints through a given PaintCache from keys built by the chart axes PaintFactory,
 * with or without an explicit text size.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintCacheTextExtensions
    {
        public static Paint GetImmutableTextPaint(this PaintCache paintCache, Color color)
        {
            // The key comes from the factory, but it is resolved through the passed cache rather
            // than through PaintCache.Instance.
            var paintKey = Views.Chart.Axes.PaintFactory.CreateForText(color);
            return paintCache.GetImmutablePaint(paintKey);
        }

        public static Paint GetImmutableTextPaint(this PaintCache paintCache, Color color, float textSize)
        {
            var paintKey = Views.Chart.Axes.PaintFactory.CreateForText(color, textSize);
            return paintCache.GetImmutablePaint(paintKey);
        }
    }
}
