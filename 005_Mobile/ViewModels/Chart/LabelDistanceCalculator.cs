/*
 * Finds how many axis labels fit along a length, refines that count so the value step between
 * labels lands near a round number, then spreads the leftover pixels evenly. The count from
 * CalculateVisibleLabelCount is what FindBetterVisibleLabelCount refines, and
 * CalculateMarginBetweenLabels turns the final count into spacing.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Spreads axis labels evenly over a length in pixels.
    /// </summary>
    public static class LabelDistanceCalculator
    {
        /// <summary>
        /// Round mantissas that a step is compared against once scaled into [1, 10); 10 matches
        /// steps just under the next power of ten.
        /// </summary>
        private static readonly double[] NiceSteps = { 1, 2, 2.5, 5, 10 };

        public static int CalculateVisibleLabelCount(double labelSize, double availableSize, double minimumDistance)
        {
            if (availableSize <= 0 || labelSize + minimumDistance <= 0)
            {
                return 0;
            }

            // n labels need only n - 1 gaps, so one gap is added to the length: 300 px with 50 px
            // labels and 10 px gaps gives floor(310 / 60) = 5, and 5 * 50 + 4 * 10 = 290 fits. At
            // least one label is returned even when one label is wider than the length.
            return Math.Max(1, (int)Math.Floor((availableSize + minimumDistance) / (labelSize + minimumDistance)));
        }

        /// <summary>
        /// Of the counts from 2 up to <paramref name="visibleLabelCount"/>, the one whose step over the range is closest to a round number.
        /// </summary>
        public static int FindBetterVisibleLabelCount(double delta, int visibleLabelCount)
        {
            if (delta <= 0 || visibleLabelCount <= 2)
            {
                return visibleLabelCount;
            }

            var best = visibleLabelCount;
            var bestError = double.MaxValue;
            // Counts go from most labels down and only a strictly smaller error wins, so ties keep
            // the larger count. Range 100 with 6 labels gives step 20, magnitude 10, mantissa 2,
            // error 0, so 6 is kept.
            for (var count = visibleLabelCount; count >= 2; count--)
            {
                var step = delta / (count - 1);
                var magnitude = Math.Pow(10, Math.Floor(Math.Log10(step)));
                foreach (var nice in NiceSteps)
                {
                    var error = Math.Abs(step / magnitude - nice) / nice;
                    if (error < bestError - 1e-9)
                    {
                        bestError = error;
                        best = count;
                    }
                }
            }

            return best;
        }

        public static double CalculateMarginBetweenLabels(double availableSize, double labelSize, int visibleLabelCount)
        {
            if (visibleLabelCount <= 1)
            {
                return 0;
            }

            // 300 px with 5 labels of 50 px leaves 50 px over 4 gaps, 12.5 px each; overflowing
            // labels give 0, not a negative margin.
            return Math.Max(0, (availableSize - visibleLabelCount * labelSize) / (visibleLabelCount - 1));
        }
    }
}
