/*
 * Makes main-thread dispatcher timers. A timer is started at once when isStarted is true;
 * otherwise the caller must call Start before any tick fires.
 */
using System;

namespace Core.Framework.Extension.Threading.Timers.PowerConsuming
{
    public sealed class PowerConsumingMainThreadTimerFactory : IPowerConsumingMainThreadTimerFactory
    {
        private readonly IMainThreadDispatcher _dispatcher;

        public PowerConsumingMainThreadTimerFactory(IMainThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public IPowerConsumingMainThreadTimer Create(Action onTick, TimeSpan interval, bool isStarted)
        {
            var timer = new DispatcherTimer(_dispatcher, onTick, interval);
            if (isStarted)
            {
                // Starting here means the first tick comes one interval after creation.
                timer.Start();
            }

            return timer;
        }
    }
}
