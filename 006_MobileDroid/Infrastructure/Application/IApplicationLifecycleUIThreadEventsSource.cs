using System;

namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// Foreground and background changes of the application, raised on the UI thread.
    /// </summary>
    public interface IApplicationLifecycleUIThreadEventsSource
    {
        event Action EnterForeground;

        event Action EnterBackground;
    }
}
