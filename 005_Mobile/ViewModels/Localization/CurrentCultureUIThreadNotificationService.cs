/*
 * Keeps one event for culture-change listeners. When RaiseCurrentCultureChanged is called, it
 * calls OnCurrentCultureChangedInUIThread on each listener registered through
 * CurrentCultureChangedEvent.
 */
using Common.Domain.Application.Events;

namespace Mobile.ViewModels.Localization
{
    public class CurrentCultureUIThreadNotificationService : ICurrentCultureUIThreadNotificationService
    {
        private readonly Event<ICurrentCultureChangedUIThreadListener> _currentCultureChangedEvent =
            new Event<ICurrentCultureChangedUIThreadListener>();

        public IEvent<ICurrentCultureChangedUIThreadListener> CurrentCultureChangedEvent => _currentCultureChangedEvent;

        public void RaiseCurrentCultureChanged()
        {
            _currentCultureChangedEvent.ForEachListener(listener => listener.OnCurrentCultureChangedInUIThread());
        }
    }
}
