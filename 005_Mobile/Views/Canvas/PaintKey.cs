/*
 * Describes a paint as a value, so renderers can build one per draw call and let equal
 * descriptions share a platform paint. Record struct equality compares every property, using
 * LineType's content equality, so any differing field gives a distinct key. Only the colour is
 * required; the defaults give a filled paint without anti-aliasing, with a solid line, no cap and
 * no text size.
 */
using Core.Framework.Extension.System;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// Everything that tells two paints apart; equal keys share one cached platform paint.
    /// </summary>
    public readonly record struct PaintKey
    {
        public PaintKey(Color color,
                        float width = 0f,
                        FillType fillType = FillType.Fill,
                        bool isAntiAlias = false,
                        float textSize = 0f,
                        LineType lineType = default,
                        Cap? cap = null,
                        bool dither = false,
                        ColorFilterSettings imageColorFilterSettings = default,
                        bool isText = false,
                        ColorFilterSettings fillColorFilter = default)
        {
            Color = color;
            Width = width;
            FillType = fillType;
            IsAntiAlias = isAntiAlias;
            TextSize = textSize;
            LineType = lineType;
            Cap = cap;
            Dither = dither;
            ImageColorFilterSettings = imageColorFilterSettings;
            IsText = isText;
            FillColorFilter = fillColorFilter;
        }

        public Color Color { get; }

        public float Width { get; }

        public FillType FillType { get; }

        public bool IsAntiAlias { get; }

        public float TextSize { get; }

        public LineType LineType { get; }

        /// <summary>
        /// Null means no cap was chosen, which is distinct from Butt.
        /// </summary>
        public Cap? Cap { get; }

        public bool Dither { get; }

        public ColorFilterSettings ImageColorFilterSettings { get; }

        /// <summary>
        /// Set for paints that draw text; the renderers set it together with TextSize.
        /// </summary>
        public bool IsText { get; }

        /// <summary>A colour filter applied to what the paint fills (e.g. tinting a drawn bitmap).</summary>
        public ColorFilterSettings FillColorFilter { get; }
    }
}
