// Stand-in for android.graphics.Paint: keeps the drawing state; text is measured with a fixed glyph width.
using System;

namespace Android.Graphics
{
    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        public Paint(Paint paint)
        {
            Set(paint);
        }

        public enum Style
        {
            Fill,
            Stroke,
            FillAndStroke,
        }

        public enum Cap
        {
            Butt,
            Round,
            Square,
        }

        public enum Join
        {
            Miter,
            Round,
            Bevel,
        }

        public enum Align
        {
            Left,
            Center,
            Right,
        }

        public PaintFlags Flags { get; set; }

        public bool AntiAlias
        {
            get => (Flags & PaintFlags.AntiAlias) != 0;
            set => Flags = value ? Flags | PaintFlags.AntiAlias : Flags & ~PaintFlags.AntiAlias;
        }

        public bool Dither
        {
            get => (Flags & PaintFlags.Dither) != 0;
            set => Flags = value ? Flags | PaintFlags.Dither : Flags & ~PaintFlags.Dither;
        }

        public Color Color { get; set; } = Color.Black;

        public int Alpha
        {
            get => Color.A;
            set => Color = new Color(Color.R, Color.G, Color.B, value);
        }

        public float StrokeWidth { get; set; }

        public Cap StrokeCap { get; set; }

        public Join StrokeJoin { get; set; }

        public float TextSize { get; set; } = 12f;

        public Align TextAlign { get; set; }

        public Typeface Typeface { get; private set; }

        public Shader Shader { get; private set; }

        public PathEffect PathEffect { get; private set; }

        public ColorFilter ColorFilter { get; private set; }

        private Style _style;

        public Style GetStyle() => _style;

        public void SetStyle(Style style) => _style = style;

        public void SetColor(Color color) => Color = color;

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        public Shader SetShader(Shader shader) => Shader = shader;

        public PathEffect SetPathEffect(PathEffect effect) => PathEffect = effect;

        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public void Set(Paint src)
        {
            Flags = src.Flags;
            Color = src.Color;
            StrokeWidth = src.StrokeWidth;
            StrokeCap = src.StrokeCap;
            StrokeJoin = src.StrokeJoin;
            TextSize = src.TextSize;
            TextAlign = src.TextAlign;
            Typeface = src.Typeface;
            Shader = src.Shader;
            PathEffect = src.PathEffect;
            ColorFilter = src.ColorFilter;
            _style = src._style;
        }

        /// <summary>
        /// A null text measures 0 here, where Android throws; otherwise the width is characters
        /// times 0.55 of the text size, so 4 characters at size 20 give 44.
        /// </summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.55f;

        /// <summary>
        /// Unlike Android, the indices are not range-checked and the text itself is never read, so
        /// a negative span gives a negative width.
        /// </summary>
        public float MeasureText(string text, int start, int end) => (end - start) * TextSize * 0.55f;

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Set(0, (int)-Math.Round(TextSize * 0.75f), (int)Math.Round(MeasureText(text, start, end)), (int)Math.Round(TextSize * 0.25f));
        }

        public FontMetrics GetFontMetrics()
        {
            var metrics = new FontMetrics();
            GetFontMetrics(metrics);
            return metrics;
        }

        /// <summary>
        /// Fixed ratios of the text size stand in for font data: at size 20 the returned spacing is
        /// 4 - (-16) = 20.
        /// </summary>
        public float GetFontMetrics(FontMetrics metrics)
        {
            metrics.Top = -TextSize * 0.95f;
            metrics.Ascent = -TextSize * 0.8f;
            metrics.Descent = TextSize * 0.2f;
            metrics.Bottom = TextSize * 0.25f;
            metrics.Leading = 0f;
            return metrics.Descent - metrics.Ascent;
        }

        public class FontMetrics : Java.Lang.Object
        {
            public float Top;
            public float Ascent;
            public float Descent;
            public float Bottom;
            public float Leading;
        }
    }
}
