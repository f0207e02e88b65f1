using System;

namespace Core.Framework.Extension.Extensions
{
    public static class NumberExtensions
    {
        /// <summary>Rounds to the nearest integer (halves away from zero).</summary>
        public static int ToInt(this float value) => (int)Math.Round(value, MidpointRounding.AwayFromZero);

        public static int ToInt(this double value) => (int)Math.Round(value, MidpointRounding.AwayFromZero);

        /// <summary>The nearest whole number (halves away from zero).</summary>
        public static double Round(this double value) => Math.Round(value, MidpointRounding.AwayFromZero);

        /// <summary>Drops the fractional part.</summary>
        public static int TruncateToInt(this double value) => (int)Math.Truncate(value);

        /// <summary>Narrowing cast; precision beyond float's is lost.</summary>
        public static float ToFloat(this double value) => (float)value;

        /// <summary>Keeps at most <paramref name="digits"/> digits after the dot, dropping (not rounding) the rest.</summary>
        public static decimal CutFractionalPart(this decimal value, int digits)
        {
            decimal factor = 1m;
            for (int i = 0; i < digits; i++)
            {
                factor *= 10m;
            }

            return Math.Truncate(value * factor) / factor;
        }
    }
}
