using System;
using Common.Domain.Time;
using Core.Framework.Extension.Application;

namespace Mobile.ViewModels.Services.Time
{
    /// <summary>
    /// A UTC time as the user sees it: in the time zone the user chose (the device's until the app's services are up).
    /// </summary>
    public static class UserTimeExtensions
    {
        public static DateTime ToUserTime(this DateTime utcTime)
        {
            return Resolver.Instance.IsInitialized
                ? Resolver.Instance.Resolve<IUserTimeService>().UtcToUserTime(utcTime)
                : DateTime.SpecifyKind(utcTime, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
