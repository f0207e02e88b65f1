/*
 * Turns a repeating one-second timer from the power-consuming main-thread timer factory into
 * SecondPassedEvent. Listeners subscribe to that event, and Dispose stops the notifications by
 * disposing the timer.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Listeners;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Time
{
    /// <summary>
    /// Tells its listeners once a second, on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IActiveStateClockService))]
    public sealed class ActiveStateClockService : IActiveStateClockService, IDisposable
    {
        private readonly Event<ISecondPassedEventListener> _secondPassedEvent = new Event<ISecondPassedEventListener>();
        private readonly ITimer _timer;

        public ActiveStateClockService(IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _timer = timerFactory.Create(Tick, TimeSpan.FromSeconds(1), true);
        }

        public IEvent<ISecondPassedEventListener> SecondPassedEvent => _secondPassedEvent;

        /// <summary>
        /// Public, so it can also be called directly; each call notifies every current listener
        /// exactly once.
        /// </summary>
        public void Tick()
        {
            _secondPassedEvent.ForEachListener(l => l.OnSecondPassed());
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
