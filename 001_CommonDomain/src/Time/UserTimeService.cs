using System;
using Common.Domain.Application.Ready;
using Common.Domain.User;
using Core.Container.Attributes;

namespace Common.Domain.Time
{
    /// <summary>
    /// Times for the user in the time zone the user chose (a shift from UTC), else in the device's. The server
    /// stand-in runs on the same machine (127.0.0.1), so the device's UTC clock is the server's, and the service is
    /// ready at once.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUserTimeService), typeof(IUserTimeOffsetService), typeof(UserTimeService))]
    public class UserTimeService : ReadyStatusProviderBase, IUserTimeService, IUserTimeOffsetService
    {
        private readonly ILocalTimeService _localTimeService;
        private TimeZoneInfo _chosenTimeZone;

        public UserTimeService(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
            IsReady = true;
        }

        public TimeZoneInfo UserTimeZone => _chosenTimeZone ?? _localTimeService.LocalTimeZone;

        /// <summary>The user's shift from UTC; null shows times in the device's time zone.</summary>
        public TimeSpan? TimezoneShift
        {
            get => _chosenTimeZone?.BaseUtcOffset;
            set
            {
                if (value == TimezoneShift)
                {
                    return;
                }

                string name = value.HasValue ? $"UTC{(value.Value < TimeSpan.Zero ? "-" : "+")}{value.Value:hh\\:mm}" : null;
                _chosenTimeZone = value.HasValue ? TimeZoneInfo.CreateCustomTimeZone(name, value.Value, name, name) : null;
                UserTimeOffsetChanged?.Invoke();
            }
        }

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
