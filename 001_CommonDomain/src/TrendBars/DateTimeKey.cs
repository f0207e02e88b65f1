/*
 * Orders and compares bar open times by their UTC ticks, so equal instants given with different
 * DateTime kinds become equal keys. That makes the key usable for sorting and hashing bars.
 */
using System;

namespace Common.Domain.TrendBars
{
    /// <summary>
    /// Open time of a bar, compared by UTC ticks.
    /// </summary>
    public readonly struct DateTimeKey : IEquatable<DateTimeKey>, IComparable<DateTimeKey>
    {
        public DateTimeKey(DateTime dateTime)
        {
            // ToUniversalTime converts Local and Unspecified values from the machine's local zone
            // and keeps Utc values as they are; an Unspecified time written in UTC is therefore
            // shifted.
            Ticks = dateTime.ToUniversalTime().Ticks;
        }

        public long Ticks { get; }

        /// <summary>
        /// Always rebuilt with the Utc kind, whatever kind the constructor was given.
        /// </summary>
        public DateTime DateTime => new DateTime(Ticks, DateTimeKind.Utc);

        public int CompareTo(DateTimeKey other)
        {
            return Ticks.CompareTo(other.Ticks);
        }

        public bool Equals(DateTimeKey other)
        {
            return Ticks == other.Ticks;
        }

        public override bool Equals(object obj)
        {
            return obj is DateTimeKey other && Equals(other);
        }

        public override int GetHashCode()
        {
            return Ticks.GetHashCode();
        }

        public static bool operator <(DateTimeKey left, DateTimeKey right) => left.Ticks < right.Ticks;

        public static bool operator >(DateTimeKey left, DateTimeKey right) => left.Ticks > right.Ticks;

        public static bool operator <=(DateTimeKey left, DateTimeKey right) => left.Ticks <= right.Ticks;

        public static bool operator >=(DateTimeKey left, DateTimeKey right) => left.Ticks >= right.Ticks;

        public static bool operator ==(DateTimeKey left, DateTimeKey right) => left.Ticks == right.Ticks;

        public static bool operator !=(DateTimeKey left, DateTimeKey right) => left.Ticks != right.Ticks;
    }
}
