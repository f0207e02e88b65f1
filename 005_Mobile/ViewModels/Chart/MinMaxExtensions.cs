using System.Collections.Generic;

namespace Mobile.ViewModels.Chart
{
    public static class MinMaxExtensions
    {
        /// <summary>
        /// Min and max of the values; NaN values are skipped, and an empty sequence gives <see cref="MinMax.Empty"/>.
        /// </summary>
        public static MinMax GetMinMax(this IEnumerable<double> values)
        {
            var result = MinMax.Empty;
            foreach (var value in values)
            {
                if (!double.IsNaN(value))
                {
                    result = result.Add(value);
                }
            }

            return result;
        }
    }
}
