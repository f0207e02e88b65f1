/*
 * Builds the TimeInfo troubleshooting snapshot from the local time service, adding server-side
 * values when a user time service can be resolved.
 */
using System.Collections.Generic;
using Common.Domain.Application;
using Common.Domain.Time;
using Core.Container;

namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// Device clock and zone, and the server time when it is known.
    /// </summary>
    public class TimeInfoTroubleshootingProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IComponentContext _componentContext;
        private readonly ILocalTimeService _localTimeService;

        public TimeInfoTroubleshootingProvider(ILocalTimeService localTimeService, IComponentContext componentContext)
        {
            _localTimeService = localTimeService;
            _componentContext = componentContext;
        }

        public IServiceState GetState()
        {
            var values = new Dictionary<string, object>
            {
                ["UtcNow"] = _localTimeService.UtcNow,
                ["LocalNow"] = _localTimeService.LocalNow,
                ["LocalTimeZone"] = _localTimeService.LocalTimeZone.Id
            };
            // Server keys appear only when the user time service resolves and reports ready.
            // ServerNow is null if no server time comes back, and UserTimeZone is null if no zone
            // is set.
            if (_componentContext.TryResolve(out IUserTimeService userTimeService) && userTimeService.IsReady)
            {
                // Asking for the server time in the UTC zone and taking DateTimeInUtc records it
                // as a UTC value, comparable with UtcNow above.
                values["ServerNow"] = userTimeService.GetServerNowInTimeZone(System.TimeZoneInfo.Utc)?.DateTimeInUtc;
                values["UserTimeZone"] = userTimeService.UserTimeZone?.Id;
            }

            return new ServiceState("TimeInfo", values);
        }
    }
}
