/*
 * Contract for recording each memory-trim event type the app receives.
 */
namespace Mobile.Droid.Infrastructure.Services
{
    public interface ITrimMemoryStatusService
    {
        void RegisterEvent(MemoryTrimEventType eventType);
    }
}
