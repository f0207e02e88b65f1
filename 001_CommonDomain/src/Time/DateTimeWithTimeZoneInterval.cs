/*
 * An immutable pair of start and end moments. The constructor does not check their order, and
 * ToString shows each bound in its own zone.
 */
namespace Common.Domain.Time
{
    public class DateTimeWithTimeZoneInterval : IDateTimeWithTimeZoneInterval
    {
        public DateTimeWithTimeZoneInterval(DateTimeWithTimeZone startTime, DateTimeWithTimeZone endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public DateTimeWithTimeZone StartTime { get; }

        public DateTimeWithTimeZone EndTime { get; }

        public override string ToString()
        {
            return $"{StartTime} - {EndTime}";
        }
    }
}
