/*
 * Listener for IReadyStatusProvider.IsReadyChangedEvent; it receives the sender, so one listener
 * can serve several providers.
 */
namespace Common.Domain.Application.Ready
{
    public interface IIsReadyChangedListener
    {
        void OnIsReadyChanged(IReadyStatusProvider sender);
    }
}
