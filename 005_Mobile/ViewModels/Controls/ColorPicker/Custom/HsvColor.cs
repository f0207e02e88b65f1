/*
 * Converts between an HSV triple and a Color. ColorAreaViewModel calls ToColor for every colour it
 * shows and calls FromColor once for each SetColor.
 */
using System;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    /// <summary>
    /// Conversions between RGB colours and hue (0 to 360), saturation and value (0 to 1).
    /// </summary>
    public static class HsvColor
    {
        public static Color ToColor(double hue, double saturation, double value, byte alpha = 255)
        {
            double chroma = value * saturation;
            // Wraps any hue, including a negative one or one above 360, and splits it into
            // 60-degree sectors; for example, -30 becomes 330, which is sector 5.5.
            double sector = (hue % 360 + 360) % 360 / 60;
            // x is the middle component, rising and falling across each sector; at sector 1.5 it
            // is half of chroma.
            double x = chroma * (1 - Math.Abs(sector % 2 - 1));
            (double r, double g, double b) = (int)sector switch
            {
                0 => (chroma, x, 0d),
                1 => (x, chroma, 0d),
                2 => (0d, chroma, x),
                3 => (0d, x, chroma),
                4 => (x, 0d, chroma),
                _ => (chroma, 0d, x)
            };
            // m lifts all three components, so the largest one equals value.
            double m = value - chroma;
            return Color.FromArgb(alpha, ToByte(r + m), ToByte(g + m), ToByte(b + m));
        }

        public static (double Hue, double Saturation, double Value) FromColor(Color color)
        {
            double r = color.R / 255d, g = color.G / 255d, b = color.B / 255d;
            double max = Math.Max(r, Math.Max(g, b));
            double delta = max - Math.Min(r, Math.Min(g, b));
            // Grey (delta 0) gets hue 0. With g below b, the first branch goes negative: r=1, g=0,
            // b=0.5 gives -30, which the return wraps to 330.
            double hue = delta == 0 ? 0
                : max == r ? 60 * ((g - b) / delta % 6)
                : max == g ? 60 * ((b - r) / delta + 2)
                : 60 * ((r - g) / delta + 4);
            // Black has max 0, so its saturation is set to 0 instead of dividing by zero.
            return ((hue + 360) % 360, max == 0 ? 0 : delta / max, max);
        }

        /// <summary>
        /// Clamps before scaling, so rounding noise outside 0..1 cannot leave 0..255.
        /// </summary>
        private static int ToByte(double component) => (int)Math.Round(Math.Clamp(component, 0, 1) * 255);
    }
}
