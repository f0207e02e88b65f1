using System;
using System.Collections.Generic;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Where the chart draws period separators: at the first bar of every new day for periods under an hour (and
    /// for tick, Renko and range charts), of every new week for hourly periods, of every new month for daily ones
    /// and of every new year for longer ones. Times are in the user's time zone.
    /// </summary>
    public static class PeriodSeparatorCalculationService
    {
        private const int MinutesInHour = 60;
        private const int MinutesInDay = 24 * MinutesInHour;

        public static IEnumerable<DateTime> GetPeriodSeparatorTimes(DateTime first, DateTime last, IEnumerable<DateTime> openTimes,
                                                                    ChartFramePeriod period, TimeSpan userTimeOffset)
        {
            Func<DateTime, DateTime> periodStart = GetPeriodStart(period);
            DateTime? previous = null;
            foreach (var openTime in openTimes)
            {
                var userTime = openTime + userTimeOffset;
                var start = periodStart(userTime);
                if (previous.HasValue && start != previous.Value && userTime >= first && userTime <= last)
                {
                    yield return userTime;
                }

                previous = start;
            }
        }

        private static Func<DateTime, DateTime> GetPeriodStart(ChartFramePeriod period)
        {
            bool isTime = period != null && (period.Type == ChartFramePeriodType.TimeFrame || period.Type == ChartFramePeriodType.HeikinAshiFrame);
            int minutes = isTime ? period.Value : 1;
            if (minutes < MinutesInHour)
            {
                return time => time.Date;
            }

            if (minutes < MinutesInDay)
            {
                return time => time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7));
            }

            if (minutes == MinutesInDay)
            {
                return time => new DateTime(time.Year, time.Month, 1);
            }

            return time => new DateTime(time.Year, 1, 1);
        }
    }
}
