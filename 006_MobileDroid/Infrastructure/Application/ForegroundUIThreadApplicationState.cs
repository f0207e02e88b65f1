/*
 * Keeps IsActive true while the app is in the foreground and false in the background, driven by
 * lifecycle events it subscribes to on creation.
 */
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
    public class ForegroundUIThreadApplicationState : ApplicationStateBase, IForegroundUIThreadApplicationState
    {
        public ForegroundUIThreadApplicationState(IApplicationLifecycleUIThreadEventsSource applicationLifecycleEventsSource)
        {
            applicationLifecycleEventsSource.EnterForeground += () => IsActive = true;
            applicationLifecycleEventsSource.EnterBackground += () => IsActive = false;
        }
    }
}
