/*
 * Keeps one process-wide density, which is 1 until Initialize sets it. It multiplies by that
 * density to get pixels and divides by it to get units back; the float variants narrow the double
 * result.
 */
namespace Mobile.ViewModels.Extensions
{
    /// <summary>
    /// Converts density-independent units to physical pixels and back with the display density given at
    /// start-up.
    /// </summary>
    public static class ScaleExtensions
    {
        /// <summary>
        /// Static and shared, so every conversion after Initialize uses the new value, and before
        /// it values pass through unchanged.
        /// </summary>
        public static double Density { get; private set; } = 1d;

        public static void Initialize(double density)
        {
            Density = density;
        }

        public static double ToPixels(this double value)
        {
            return value * Density;
        }

        public static double ToPixels(this int value)
        {
            return value * Density;
        }

        public static double ToPixels(this float value)
        {
            return value * Density;
        }

        public static float ToPixelsFloat(this double value)
        {
            return (float)ToPixels(value);
        }

        public static float ToPixelsFloat(this int value)
        {
            return (float)ToPixels(value);
        }

        public static float ToPixelsFloat(this float value)
        {
            return (float)ToPixels(value);
        }

        /// <summary>
        /// For example, with density 2.5, 50 pixels give 20 units, and 20.ToPixels() gives 50
        /// again.
        /// </summary>
        public static double ToDiu(this float pixels)
        {
            return pixels / Density;
        }
    }
}
