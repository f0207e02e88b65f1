using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Copy.Roi
{
    /// <summary>
    /// The part of a return history that falls in a period, as the return since the period's start.
    /// </summary>
    public static class RoiPeriods
    {
        /// <param name="all">The return since the start at each point, in percent, oldest first.</param>
        public static IReadOnlyList<Roi> Of(IReadOnlyList<Roi> all, StrategyRoiPeriod period)
        {
            DateTime? start = Start(period, all.Count == 0 ? DateTime.UtcNow : all[all.Count - 1].DateTime);
            Roi[] points = start == null ? all.ToArray() : all.Where(r => r.DateTime >= start).ToArray();
            if (start == null || points.Length == 0)
            {
                return points;
            }

            // Returns compound: the period's return is the growth since its first point.
            double baseGrowth = 1 + points[0].RoiValueInPercent / 100;
            return points.Select(r => new Roi(r.DateTime, Math.Round(((1 + r.RoiValueInPercent / 100) / baseGrowth - 1) * 100, 2))).ToArray();
        }

        private static DateTime? Start(StrategyRoiPeriod period, DateTime end)
        {
            switch (period)
            {
                case StrategyRoiPeriod.OneMonth:
                    return end.AddMonths(-1);
                case StrategyRoiPeriod.ThreeMonths:
                    return end.AddMonths(-3);
                case StrategyRoiPeriod.SixMonths:
                    return end.AddMonths(-6);
                case StrategyRoiPeriod.OneYear:
                    return end.AddYears(-1);
                default:
                    return null;
            }
        }
    }
}
