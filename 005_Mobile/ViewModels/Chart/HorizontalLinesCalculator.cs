/*
 * Reads the visible price range from the y transformation at pixels 0 and height. It rounds the
 * smallest allowed spacing up to a 1, 2 or 5 step and lists every multiple of that step in the
 * range. A missing transformation, a non-positive size or a flat range gives an empty list.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Prices of the horizontal grid lines: round multiples of a 1, 2 or 5 step, at least a minimum distance apart.
    /// </summary>
    public static class HorizontalLinesCalculator
    {
        public static IReadOnlyList<double> Calculate(IYTransformation yTransformation, double height, double minimumPixelDistance)
        {
            var lines = new List<double>();
            if (yTransformation == null || height <= 0 || minimumPixelDistance <= 0)
            {
                return lines;
            }

            var top = yTransformation.GetPriceByPixel(0);
            var bottom = yTransformation.GetPriceByPixel(height);
            var pricePerPixel = Math.Abs(top - bottom) / height;
            if (pricePerPixel <= 0 || double.IsNaN(pricePerPixel) || double.IsInfinity(pricePerPixel))
            {
                return lines;
            }

            // Example: 1.2050 at the top and 1.2000 at height 500 give 0.00001 per pixel; a
            // 40-pixel minimum makes the raw step 0.0004, NiceStep makes it 0.0005, and the lines
            // are 1.2000, 1.2005 … 1.2050.
            var step = NiceStep(pricePerPixel * minimumPixelDistance);
            var low = Math.Min(top, bottom);
            var high = Math.Max(top, bottom);
            for (var price = Math.Ceiling(low / step) * step; price <= high; price += step)
            {
                // Snapping to a whole number of steps strips the error that repeated addition
                // builds up.
                lines.Add(Math.Round(price / step) * step);
            }

            return lines;
        }

        private static double NiceStep(double rawStep)
        {
            // The raw step is split into a power of ten and a fraction in [1, 10); rounding the
            // fraction up to 1, 2, 5 or 10 keeps the step at least as large as asked.
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(rawStep)));
            var fraction = rawStep / magnitude;
            var nice = fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10;
            return nice * magnitude;
        }
    }
}
