/*
 * Each RegisterEvent call bumps a per-level counter held by this instance and logs the running
 * total for that level.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Counts the trim-memory requests of the process by level and logs each one.
    /// </summary>
    public class TrimMemoryStatusService : ITrimMemoryStatusService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TrimMemoryStatusService));

        private readonly Dictionary<MemoryTrimEventType, int> _counts = new Dictionary<MemoryTrimEventType, int>();

        public void RegisterEvent(MemoryTrimEventType eventType)
        {
            // For a level not yet seen, TryGetValue leaves count at 0, so the first event stores
            // and logs 1 and the third logs 3.
            _counts.TryGetValue(eventType, out int count);
            _counts[eventType] = count + 1;
            _logger.Info($"Trim memory {eventType}, {count + 1} time(s) since start");
        }
    }
}
