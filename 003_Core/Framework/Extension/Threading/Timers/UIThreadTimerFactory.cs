/*
 * Makes timers whose ticks run through the UI-thread dispatcher.
 */
using System;

namespace Core.Framework.Extension.Threading.Timers
{
    public sealed class UIThreadTimerFactory : IUIThreadTimerFactory
    {
        private readonly IUIThreadDispatcher _dispatcher;

        public UIThreadTimerFactory(IUIThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public IUIThreadTimer CreateUIThreadTimer(Action onTick, TimeSpan interval)
        {
            // Returned stopped: nothing ticks until the caller calls Start.
            return new DispatcherTimer(_dispatcher, onTick, interval);
        }
    }
}
