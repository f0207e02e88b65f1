/*
 * Tracks foreground status: IsActive turns true on each enter-foreground event and false on each
 * enter-background event.
 */
namespace Mobile.Infrastructure.Application.States
{
    public class ForegroundApplicationState : ApplicationStateBase, IForegroundApplicationState
    {
        public ForegroundApplicationState(IApplicationLifecycleEventsSource applicationLifecycleEventsSource)
        {
            applicationLifecycleEventsSource.EnterForeground += () => IsActive = true;
            applicationLifecycleEventsSource.EnterBackground += () => IsActive = false;
        }
    }
}
