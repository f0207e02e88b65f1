/*
 * Converts the server time into the symbol's schedule time zone. Each weekly interval is then
 * tried, anchored at last week's Sunday and at this week's. For the first interval that contains
 * the time, the interval is returned together with its holiday-free part around that time. Null
 * means either no interval contains the time or a holiday covers it.
 */
using System;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// Finds the weekly interval running at the given time and cuts it by the holidays around
    /// that time.
    /// </summary>
    [Export(typeof(ICurrentTradingSessionService))]
    public class CurrentTradingSessionService : ICurrentTradingSessionService
    {
        /// <summary>
        /// Caps the holiday walk so that it always ends; after 100 steps the result is null.
        /// </summary>
        private const int MaxHolidaySteps = 100;

        public TradingSessionInfo? TryToGetCurrentTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone serverTime)
        {
            var intervals = symbol.TradingIntervals ?? new ISymbolTradingInterval[0];
            var holidays = symbol.Holidays ?? new ISymbolHoliday[0];
            var time = serverTime.ToTimeZone(symbol.ScheduleTimeZone);
            var startOfTheWeek = time.GetStartOfTheWeek(DayOfWeek.Sunday);

            // Last week is tried too, to catch an interval anchored before this Sunday that is
            // still running at the time.
            for (int week = -1; week <= 0; week++)
            {
                foreach (var interval in intervals)
                {
                    var dateTimes = interval.GetDateTimeInterval(startOfTheWeek.AddDays(7 * week));
                    if (!dateTimes.ContainsDateTime(time))
                        continue;

                    var limits = TryToGetHolidayFreePartAt(holidays, dateTimes, time);
                    if (limits == null)
                        return null;
                    return new TradingSessionInfo(interval, limits);
                }
            }

            return null;
        }

        private static IDateTimeWithTimeZoneInterval TryToGetHolidayFreePartAt(ISymbolHoliday[] holidays,
            IDateTimeWithTimeZoneInterval interval, DateTimeWithTimeZone time)
        {
            var start = interval.StartTime;
            for (int step = 0; step < MaxHolidaySteps; step++)
            {
                var free = holidays.TryToGetFreeFromHolidaysSubInterval(new DateTimeWithTimeZoneInterval(start, interval.EndTime));
                if (free == null)
                    return null;
                // A piece that reaches the time either contains it or starts after it. In the
                // second case the time falls inside a holiday, and null is returned.
                if (free.EndTime >= time)
                    return free.StartTime <= time ? free : null;
                // If a piece makes no progress, the walk would repeat the same piece forever.
                if (free.EndTime <= start)
                    return null;
                // Take the interval Sun 22:00 to Fri 22:00 and the time Wed 12:00. If the first
                // piece ends Mon 00:00, the search restarts there, and a next piece of Tue 00:00
                // to Fri 22:00 is returned.
                start = free.EndTime;
            }

            return null;
        }
    }
}
