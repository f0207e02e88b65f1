using Common.Domain.Application.Events;
using Common.Domain.Listeners;

namespace Common.Domain.Equality
{
    /// <summary>
    /// Update notification both as a plain event and as a listener event.
    /// </summary>
    public interface INotifyUpdatedEvent : INotifyUpdated
    {
        IEvent<IUpdatedEventListener> UpdatedEvent { get; }
    }
}
