using System;
using Common.Domain.Application.Ready;
using Common.Domain.User;
using Core.Container.Attributes;

namespace Common.Domain.Time
{
    /// <summary>
    /// Times for the user in the device's time zone. The server stand-in runs on the same machine
    /// (127.0.0.1), so the device's UTC clock is the server's, and the service is ready at once.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUserTimeService), typeof(IUserTimeOffsetService))]
    public class UserTimeService : ReadyStatusProviderBase, IUserTimeService, IUserTimeOffsetService
    {
        private readonly ILocalTimeService _localTimeService;

        public UserTimeService(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
            IsReady = true;
        }

        public TimeZoneInfo UserTimeZone => _localTimeService.LocalTimeZone;

        public TimeSpan UserTimeOffset => UserTimeZone.GetUtcOffset(_localTimeService.UtcNow);

        public event Action UserTimeOffsetChanged;

        public DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZone)
        {
            return new DateTimeWithTimeZone(_localTimeService.UtcNow, timeZone);
        }

        public DateTime UserTimeToUtc(DateTime userTime)
        {
            return DateTimeWithTimeZone.FromLocal(userTime, UserTimeZone).DateTimeInUtc;
        }

        public DateTime UtcToUserTime(DateTime utcTime)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), UserTimeZone);
        }
    }
}
