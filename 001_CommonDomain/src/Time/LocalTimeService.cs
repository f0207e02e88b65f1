/*
 * Reads the device clock and zone directly through DateTime and TimeZoneInfo.
 */
using System;

namespace Common.Domain.Time
{
    public class LocalTimeService : ILocalTimeService
    {
        public DateTime UtcNow => DateTime.UtcNow;

        public DateTime LocalNow => DateTime.Now;

        public TimeZoneInfo LocalTimeZone => TimeZoneInfo.Local;
    }
}
