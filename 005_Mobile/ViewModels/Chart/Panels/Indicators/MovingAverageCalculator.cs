/*
 * Turns a series into a moving average of the same length, putting NaN where the window is not yet
 * full. The public method picks the type; triangular and Hull are built by chaining the simple and
 * weighted passes, which each allocate a fresh array. An empty source yields an empty array.
 */
using System;
using System.Collections.Generic;
using Common.Indicators.Internals;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>
    /// Moving averages of a series over <c>periods</c> values; NaN where there are not yet enough values.
    /// </summary>
    public static class MovingAverageCalculator
    {
        public static double[] Calculate(IReadOnlyList<double> source, int periods, MovingAverageType type)
        {
            // Zero or negative periods become 1, so a simple average of period 1 returns the
            // source values.
            periods = Math.Max(1, periods);
            switch (type)
            {
                case MovingAverageType.Exponential:
                    return Exponential(source, periods);
                case MovingAverageType.Weighted:
                    return Weighted(source, periods);
                case MovingAverageType.Triangular:
                    // Two simple passes whose spans add to periods: 5 gives half 3 and an outer
                    // pass of 3, spanning 3 + 3 - 1 = 5 bars; 4 gives 2 and 3, spanning 4.
                    int half = (periods + 1) / 2;
                    return Simple(Simple(source, half), periods - half + 1);
                case MovingAverageType.Hull:
                    // Hull: twice a half-period weighted average minus a full-period one, smoothed
                    // by a weighted average over the rounded square root of periods. For periods 9
                    // that is windows of 4, 9 and 3, and the first value appears at index 10,
                    // since slow is NaN up to index 7 and the last pass needs three valid values.
                    var fast = Weighted(source, Math.Max(1, periods / 2));
                    var slow = Weighted(source, periods);
                    var difference = new double[source.Count];
                    for (int i = 0; i < difference.Length; i++)
                    {
                        difference[i] = 2 * fast[i] - slow[i];
                    }

                    return Weighted(difference, Math.Max(1, (int)Math.Round(Math.Sqrt(periods))));
                default:
                    return Simple(source, periods);
            }
        }

        /// <summary>
        /// Keeps a running window sum, with valid counting consecutive non-NaN values so a result
        /// appears only when the whole window is real. Source 1, 2, 3, 4 with periods 2 gives NaN,
        /// 1.5, 2.5, 3.5.
        /// </summary>
        private static double[] Simple(IReadOnlyList<double> source, int periods)
        {
            var result = new double[source.Count];
            double sum = 0;
            int valid = 0;
            for (int i = 0; i < source.Count; i++)
            {
                sum += source[i];
                valid = double.IsNaN(source[i]) ? 0 : valid + 1;
                // Once the window is full the value leaving it is taken back out of the sum.
                if (i >= periods)
                {
                    sum -= source[i - periods];
                }

                result[i] = valid >= periods ? sum / periods : double.NaN;
                // A NaN entering or leaving the window turns the sum into NaN, so it is rebuilt
                // from the current window with NaNs counted as 0; the next result is only used
                // once valid again reaches periods.
                if (double.IsNaN(sum))
                {
                    sum = 0;
                    for (int j = Math.Max(0, i - periods + 1); j <= i; j++)
                    {
                        sum += double.IsNaN(source[j]) ? 0 : source[j];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The newest value weighs periods, the oldest 1, divided by periods * (periods + 1) / 2:
        /// values 1, 2, 3 with periods 3 give (3*3 + 2*2 + 1*1) / 6 = 2.33. A NaN anywhere in the
        /// window makes that result NaN.
        /// </summary>
        private static double[] Weighted(IReadOnlyList<double> source, int periods)
        {
            var result = new double[source.Count];
            double weights = periods * (periods + 1) / 2.0;
            for (int i = 0; i < source.Count; i++)
            {
                // The first periods - 1 entries lack a full window and stay NaN.
                if (i < periods - 1)
                {
                    result[i] = double.NaN;
                    continue;
                }

                double sum = 0;
                for (int j = 0; j < periods; j++)
                {
                    sum += source[i - j] * (periods - j);
                }

                result[i] = sum / weights;
            }

            return result;
        }

        private static double[] Exponential(IReadOnlyList<double> source, int periods)
        {
            var result = new double[source.Count];
            // Smoothing factor 2 / (periods + 1); periods 3 gives 0.5.
            double k = 2.0 / (periods + 1);
            double previous = double.NaN;
            for (int i = 0; i < source.Count; i++)
            {
                // The first value, or the first after a NaN, seeds the average as is. With k 0.5,
                // values 2, 4, 6 give 2, 3, 4.5, and the first two are reported as NaN, so the
                // output is NaN, NaN, 4.5.
                previous = double.IsNaN(previous) ? source[i] : source[i] * k + previous * (1 - k);
                result[i] = i < periods - 1 ? double.NaN : previous;
            }

            return result;
        }
    }
}
