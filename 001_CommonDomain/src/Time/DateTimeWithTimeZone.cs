/*
 * Pairs a UTC instant with a display zone, so code can compare moments across zones and still take
 * calendar steps in local time. New values come from the constructor (a UTC value), from FromLocal
 * (a wall-clock value) or from ToTimeZone. Add, AddSeconds and AddDays shift the instant and keep
 * the zone. MoveToYear and GetStartOfTheWeek read LocalDateTime and go back through FromLocal.
 */
using System;

namespace Common.Domain.Time
{
    /// <summary>
    /// A moment together with the time zone it is shown in. Comparison and arithmetic use the UTC
    /// moment; calendar operations use the local time of the zone.
    /// </summary>
    public readonly struct DateTimeWithTimeZone : IEquatable<DateTimeWithTimeZone>
    {
        public DateTimeWithTimeZone(DateTime dateTimeInUtc, TimeZoneInfo timeZone)
        {
            // SpecifyKind only relabels the value and does not convert it, so a Local-kind
            // argument is taken as if it were already UTC.
            DateTimeInUtc = DateTime.SpecifyKind(dateTimeInUtc, DateTimeKind.Utc);
            // A null zone falls back to UTC, so TimeZone is never null.
            TimeZone = timeZone ?? TimeZoneInfo.Utc;
        }

        public DateTime DateTimeInUtc { get; }

        public TimeZoneInfo TimeZone { get; }

        public DateTime LocalDateTime => TimeZoneInfo.ConvertTimeFromUtc(DateTimeInUtc, TimeZone);

        public static DateTimeWithTimeZone FromLocal(DateTime localDateTime, TimeZoneInfo timeZone)
        {
            timeZone = timeZone ?? TimeZoneInfo.Utc;
            // The Unspecified kind makes ConvertTimeToUtc read the value as wall-clock time in the
            // given zone. With a Local or Utc kind that does not match the zone, that call throws.
            DateTime local = DateTime.SpecifyKind(localDateTime, DateTimeKind.Unspecified);
            // A wall-clock time skipped by a forward clock change cannot be converted, so it is
            // moved one hour later. For example, 02:30 on a day that jumps from 02:00 to 03:00
            // becomes 03:30.
            if (timeZone.IsInvalidTime(local))
                local = local.AddHours(1);
            return new DateTimeWithTimeZone(TimeZoneInfo.ConvertTimeToUtc(local, timeZone), timeZone);
        }

        public DateTimeWithTimeZone AddSeconds(double seconds)
        {
            return new DateTimeWithTimeZone(DateTimeInUtc.AddSeconds(seconds), TimeZone);
        }

        /// <summary>
        /// Adds 24-hour spans to the instant, not calendar days, so across a daylight-saving change
        /// the local time of day moves by the size of the shift.
        /// </summary>
        public DateTimeWithTimeZone AddDays(double days)
        {
            return new DateTimeWithTimeZone(DateTimeInUtc.AddDays(days), TimeZone);
        }

        public DateTimeWithTimeZone Add(TimeSpan timeSpan)
        {
            return new DateTimeWithTimeZone(DateTimeInUtc.Add(timeSpan), TimeZone);
        }

        /// <summary>
        /// Same local month, day and time in another year; 29 February becomes 28 February in a
        /// year without it.
        /// </summary>
        public DateTimeWithTimeZone MoveToYear(int year)
        {
            DateTime local = LocalDateTime;
            // The day is capped at the length of the target month. Day 29 of February moved to a
            // non-leap year becomes day 28, and the local time of day is kept.
            int day = Math.Min(local.Day, DateTime.DaysInMonth(year, local.Month));
            var moved = new DateTime(year, local.Month, day).Add(local.TimeOfDay);
            return FromLocal(moved, TimeZone);
        }

        /// <summary>
        /// Local midnight of the latest given week day at or before this moment.
        /// </summary>
        public DateTimeWithTimeZone GetStartOfTheWeek(DayOfWeek firstDayOfWeek)
        {
            DateTime local = LocalDateTime;
            // Adding 7 keeps the remainder non-negative. Wednesday (3) with Sunday (0) gives (3 -
            // 0 + 7) % 7 = 3 days back. Sunday (0) with Monday (1) gives (0 - 1 + 7) % 7 = 6.
            int daysBack = ((int)local.DayOfWeek - (int)firstDayOfWeek + 7) % 7;
            return FromLocal(local.Date.AddDays(-daysBack), TimeZone);
        }

        /// <summary>
        /// The instant stays the same and only the display zone changes; a null zone becomes UTC
        /// through the constructor.
        /// </summary>
        public DateTimeWithTimeZone ToTimeZone(TimeZoneInfo timeZone)
        {
            return new DateTimeWithTimeZone(DateTimeInUtc, timeZone);
        }

        /// <summary>
        /// The result is real elapsed time between the instants, so daylight-saving shifts are
        /// included.
        /// </summary>
        public static TimeSpan operator -(DateTimeWithTimeZone left, DateTimeWithTimeZone right)
        {
            return left.DateTimeInUtc - right.DateTimeInUtc;
        }

        public static bool operator <(DateTimeWithTimeZone left, DateTimeWithTimeZone right)
        {
            return left.DateTimeInUtc < right.DateTimeInUtc;
        }

        public static bool operator >(DateTimeWithTimeZone left, DateTimeWithTimeZone right)
        {
            return left.DateTimeInUtc > right.DateTimeInUtc;
        }

        public static bool operator <=(DateTimeWithTimeZone left, DateTimeWithTimeZone right)
        {
            return left.DateTimeInUtc <= right.DateTimeInUtc;
        }

        public static bool operator >=(DateTimeWithTimeZone left, DateTimeWithTimeZone right)
        {
            return left.DateTimeInUtc >= right.DateTimeInUtc;
        }

        public static bool operator ==(DateTimeWithTimeZone left, DateTimeWithTimeZone right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DateTimeWithTimeZone left, DateTimeWithTimeZone right)
        {
            return !left.Equals(right);
        }

        public bool Equals(DateTimeWithTimeZone other)
        {
            // Only the instant is compared, so the same moment shown in two different zones is
            // equal, which matches GetHashCode.
            return DateTimeInUtc == other.DateTimeInUtc;
        }

        public override bool Equals(object obj)
        {
            return obj is DateTimeWithTimeZone other && Equals(other);
        }

        public override int GetHashCode()
        {
            return DateTimeInUtc.GetHashCode();
        }

        public override string ToString()
        {
            return $"{LocalDateTime:yyyy-MM-dd HH:mm:ss} ({TimeZone.Id})";
        }
    }
}
