/*
 * Receives a call whenever the watched object reports an update.
 */
namespace Common.Domain.Listeners
{
    public interface IUpdatedEventListener
    {
        void OnUpdated();
    }
}
