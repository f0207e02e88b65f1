/*
 * Adds the listener-based IsReadyChangedEvent to the base IsReady flag and plain event.
 */
using Common.Domain.Application.Events;

namespace Common.Domain.Application.Ready
{
    public interface IReadyStatusProvider : IReadyStatusProviderBase
    {
        IEvent<IIsReadyChangedListener> IsReadyChangedEvent { get; }
    }
}
