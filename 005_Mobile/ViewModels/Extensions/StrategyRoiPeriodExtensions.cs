/*
 * Maps a strategy ROI period to the short label a chart shows.
 */
using Common.Domain.Copy.Roi;

namespace Mobile.ViewModels.Extensions
{
    public static class StrategyRoiPeriodExtensions
    {
        /// <summary>The period as a chart label shows it: "All", "1M", "3M", "6M", "1Y".</summary>
        public static string ToShortDisplayName(this StrategyRoiPeriod period)
        {
            switch (period)
            {
                case StrategyRoiPeriod.OneMonth:
                    return "1M";
                case StrategyRoiPeriod.ThreeMonths:
                    return "3M";
                case StrategyRoiPeriod.SixMonths:
                    return "6M";
                case StrategyRoiPeriod.OneYear:
                    return "1Y";
                // Every value not listed above, including values cast from out-of-range numbers,
                // gets the All label.
                default:
                    return "All";
            }
        }
    }
}
