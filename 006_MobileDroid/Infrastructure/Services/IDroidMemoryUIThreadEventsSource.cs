using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Requests from the system to free memory, raised on the UI thread.
    /// </summary>
    public interface IDroidMemoryUIThreadEventsSource
    {
        /// <summary>Caches that are cheap to rebuild should be dropped.</summary>
        event Action MildMemoryCleanupRequired;

        /// <summary>Everything that can be rebuilt should be dropped.</summary>
        event Action FullMemoryCleanupRequired;
    }
}
