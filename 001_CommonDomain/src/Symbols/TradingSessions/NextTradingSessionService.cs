/*
 * Finds a symbol's next trading session. Each weekly interval is laid on successive weeks starting
 * from the Sunday week of the given time, in the schedule's zone. Each candidate is checked
 * against the holidays, and the first free stretch that starts after the given time wins. It
 * returns null when the symbol has no intervals or when the search range yields nothing.
 */
using System;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// Walks the weekly intervals forward from the given time, skipping the parts covered by
    /// holidays, and returns the first session that starts after it.
    /// </summary>
    [Export(typeof(INextTradingSessionService))]
    public class NextTradingSessionService : INextTradingSessionService
    {
        /// <summary>
        /// With week -1 this searches 55 weekly passes, so a long run of holidays still finds a
        /// session; past that, null is returned.
        /// </summary>
        private const int WeeksToSearch = 53;

        public TradingSessionInfo? GetNextTradingSessionInfo(ISymbol symbol, DateTimeWithTimeZone fromTime)
        {
            var intervals = symbol.TradingIntervals ?? new ISymbolTradingInterval[0];
            if (intervals.Length == 0)
                return null;
            var holidays = symbol.Holidays ?? new ISymbolHoliday[0];
            var time = fromTime.ToTimeZone(symbol.ScheduleTimeZone);
            var startOfTheWeek = time.GetStartOfTheWeek(DayOfWeek.Sunday);

            // Starting one week back catches an interval placed in the previous week whose end
            // still lies after the given time.
            for (int week = -1; week <= WeeksToSearch; week++)
            {
                foreach (var interval in intervals)
                {
                    var dateTimes = interval.GetDateTimeInterval(startOfTheWeek.AddDays(7 * week));
                    if (dateTimes.EndTime <= time)
                        continue;

                    // An interval already running at the given time is cut to begin there before
                    // holidays are applied.
                    var window = dateTimes.StartTime >= time ? dateTimes : dateTimes.TrimStartTimeBy(time);
                    var free = holidays.TryToGetFreeFromHolidaysSubInterval(window);
                    // A free part that begins exactly at the given time belongs to a session
                    // already running, so it is not taken as the next one.
                    if (free != null && (free.StartTime > time || dateTimes.StartTime >= time))
                        return new TradingSessionInfo(interval, free);
                }
            }

            return null;
        }
    }
}
