using System;

namespace Common.Domain.Time
{
    /// <summary>
    /// The device clock.
    /// </summary>
    public interface ILocalTimeService
    {
        DateTime UtcNow { get; }

        DateTime LocalNow { get; }

        TimeZoneInfo LocalTimeZone { get; }
    }
}
