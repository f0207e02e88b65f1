using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Time
{
    /// <summary>
    /// Server time and the user's chosen time zone; ready once the server time is known.
    /// </summary>
    public interface IUserTimeService : IReadyStatusProvider
    {
        TimeZoneInfo UserTimeZone { get; }

        /// <summary>
        /// Null while the server time is not known.
        /// </summary>
        DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZone);

        DateTime UserTimeToUtc(DateTime userTime);

        DateTime UtcToUserTime(DateTime utcTime);
    }
}
