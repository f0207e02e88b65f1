/*
 * A span of time given by a start moment and an end moment.
 */
namespace Common.Domain.Time
{
    public interface IDateTimeWithTimeZoneInterval
    {
        DateTimeWithTimeZone StartTime { get; }

        DateTimeWithTimeZone EndTime { get; }
    }
}
