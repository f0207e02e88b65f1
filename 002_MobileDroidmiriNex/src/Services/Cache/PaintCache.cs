/*
 * Turns a paint key into an Android Paint once and returns that same instance for every later
 * request with an equal key. The lookup relies on PaintKey equality, so keys that compare equal
 * share one Paint. CreatePaint copies colour, width and flags from the key, maps the fill type to
 * a paint style and applies at most one colour filter.
 */
using System.Collections.Generic;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Services.Cache
{
    /// <summary>
    /// One Android paint per paint key, made on first use and shared afterwards, so callers must
    /// not change a paint they get. Used from the UI thread.
    /// </summary>
    public sealed class PaintCache
    {
        /// <summary>
        /// Entries are only added, never removed, so the cache holds one Paint for each distinct
        /// key it has seen.
        /// </summary>
        private readonly Dictionary<PaintKey, Paint> _paints = new Dictionary<PaintKey, Paint>();

        private PaintCache()
        {
        }

        public static PaintCache Instance { get; } = new PaintCache();

        public Paint GetImmutablePaint(in PaintKey paintKey)
        {
            if (!_paints.TryGetValue(paintKey, out var paint))
            {
                paint = CreatePaint(paintKey);
                _paints.Add(paintKey, paint);
            }

            return paint;
        }

        private static Paint CreatePaint(in PaintKey paintKey)
        {
            var paint = new Paint
            {
                Color = paintKey.Color.ToAndroidColor(),
                StrokeWidth = paintKey.Width,
                AntiAlias = paintKey.IsAntiAlias,
                Dither = paintKey.Dither
            };

            paint.SetStyle(ToStyle(paintKey.FillType));
            // TextSize is set only for text keys; every other paint keeps Paint's default text
            // size.
            if (paintKey.IsText)
            {
                paint.TextSize = paintKey.TextSize;
            }

            paint.SetLineType(paintKey.LineType);
            if (paintKey.Cap.HasValue)
            {
                paint.SetCap(paintKey.Cap.Value);
            }

            // This runs after SetCap, so an interpolated stroke always ends with a round cap and a
            // round join, whatever Cap holds.
            if (paintKey.FillType == FillType.Interpolation)
            {
                paint.StrokeJoin = Paint.Join.Round;
                paint.StrokeCap = Paint.Cap.Round;
            }

            // A paint holds one colour filter: the image's if set, else the fill's.
            var settings = paintKey.ImageColorFilterSettings;
            // default(ColorFilterSettings) stands for "no filter", so settings whose fields all
            // hold default values count as unset.
            if (settings.Equals(default(ColorFilterSettings)))
            {
                settings = paintKey.FillColorFilter;
            }

            if (!settings.Equals(default(ColorFilterSettings)))
            {
                paint.SetColorFilter(new PorterDuffColorFilter(settings.Color.ToAndroidColor(), settings.Mode.ToAndroidMode()));
            }

            return paint;
        }

        /// <summary>
        /// Four fill types are mapped here, and every other fill type falls back to the shared
        /// ToAndroidPaintStyle extension. Interpolation becomes a stroke only, so it draws lines
        /// rather than areas.
        /// </summary>
        private static Paint.Style ToStyle(FillType fillType)
        {
            switch (fillType)
            {
                case FillType.Interpolation:
                    return Paint.Style.Stroke;
                case FillType.StrokeAndFill:
                    return Paint.Style.FillAndStroke;
                case FillType.SolidForeground:
                case FillType.Image:
                    return Paint.Style.Fill;
                default:
                    return fillType.ToAndroidPaintStyle();
            }
        }
    }
}
