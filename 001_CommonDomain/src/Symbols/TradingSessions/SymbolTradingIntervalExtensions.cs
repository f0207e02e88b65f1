/*
 * Uses a weekly trading window either to test a seconds-of-week value or to map the window onto
 * concrete date-times from a given week start.
 */
using Common.Domain.Time;

namespace Common.Domain.Symbols.TradingSessions
{
    public static class SymbolTradingIntervalExtensions
    {
        /// <summary>
        /// Both bounds are inclusive, so a value equal to EndSecond still counts as inside.
        /// </summary>
        public static bool IsInside(this ISymbolTradingInterval interval, int serverUtcNowInWeekSeconds)
        {
            return interval.StartSecond <= serverUtcNowInWeekSeconds &&
                   serverUtcNowInWeekSeconds <= interval.EndSecond;
        }

        public static IDateTimeWithTimeZoneInterval GetDateTimeInterval(this ISymbolTradingInterval interval,
            DateTimeWithTimeZone startOfTheWeek)
        {
            return new DateTimeWithTimeZoneInterval(startOfTheWeek.AddSeconds(interval.StartSecond),
                startOfTheWeek.AddSeconds(interval.EndSecond));
        }
    }
}
