/*
 * Extension helpers for intervals: an inclusive membership test, an overlap test, and copies with
 * one bound replaced. Every comparison goes through the UTC instants of DateTimeWithTimeZone.
 */
namespace Common.Domain.Time
{
    public static class DateTimeWithTimeZoneIntervalExtensions
    {
        /// <summary>
        /// Both bounds count as inside.
        /// </summary>
        public static bool ContainsDateTime(this IDateTimeWithTimeZoneInterval interval, DateTimeWithTimeZone dateTime)
        {
            return interval.StartTime <= dateTime && dateTime <= interval.EndTime;
        }

        public static bool Intersects(this IDateTimeWithTimeZoneInterval interval, IDateTimeWithTimeZoneInterval other)
        {
            // Intervals that only touch count as intersecting; for example, 10:00–12:00 and
            // 12:00–14:00 share 12:00.
            return interval.StartTime <= other.EndTime && other.StartTime <= interval.EndTime;
        }

        /// <summary>
        /// Replaces the end without checking that it stays after the start or inside the original
        /// interval.
        /// </summary>
        public static IDateTimeWithTimeZoneInterval TrimEndTimeBy(this IDateTimeWithTimeZoneInterval interval, DateTimeWithTimeZone endTime)
        {
            return new DateTimeWithTimeZoneInterval(interval.StartTime, endTime);
        }

        /// <summary>
        /// Replaces the start without checking it against the end; NextTradingSessionService calls
        /// it only with a start inside the interval.
        /// </summary>
        public static IDateTimeWithTimeZoneInterval TrimStartTimeBy(this IDateTimeWithTimeZoneInterval interval, DateTimeWithTimeZone startTime)
        {
            return new DateTimeWithTimeZoneInterval(startTime, interval.EndTime);
        }
    }
}
