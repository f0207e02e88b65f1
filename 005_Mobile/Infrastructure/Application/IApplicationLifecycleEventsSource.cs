using System;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Foreground and background changes of the application, raised on the main thread.
    /// </summary>
    public interface IApplicationLifecycleEventsSource
    {
        event Action EnterForeground;

        event Action EnterBackground;
    }
}
