using Common.Domain.Application.Events;
using Common.Domain.Listeners;

namespace Common.Domain.Time
{
    /// <summary>
    /// Ticks once a second while the app is active.
    /// </summary>
    public interface IActiveStateClockService
    {
        IEvent<ISecondPassedEventListener> SecondPassedEvent { get; }
    }
}
