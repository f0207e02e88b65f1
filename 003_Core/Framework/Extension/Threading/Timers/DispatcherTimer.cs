/*
 * Drives a thread-pool timer whose ticks are queued to a dispatcher; a generation counter bumped
 * by Start and Stop lets queued ticks from an earlier run be recognised and skipped.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Threading.Timers
{
    /// <summary>
    /// A timer that hands each tick to a dispatcher, so the action runs on the dispatcher's thread.
    /// A tick that arrives after <see cref="Stop"/> is dropped.
    /// </summary>
    public class DispatcherTimer : IUIThreadTimer, PowerConsuming.IPowerConsumingMainThreadTimer
    {
        private readonly IThreadDispatcher _dispatcher;
        private readonly Action _onTick;
        private readonly TimeSpan _interval;
        private readonly Timer _timer;
        private int _generation;

        public DispatcherTimer(IThreadDispatcher dispatcher, Action onTick, TimeSpan interval)
        {
            _dispatcher = dispatcher;
            _onTick = onTick;
            _interval = interval;
            // Created with no due time, so nothing fires until Start is called.
            _timer = new Timer(OnElapsed);
        }

        public bool IsStarted { get; private set; }

        public void Start()
        {
            IsStarted = true;
            Interlocked.Increment(ref _generation);
            // The first tick comes one interval after Start and then one every interval; ticks are
            // not merged, so a slow dispatcher queues one tick per period.
            _timer.Change(_interval, _interval);
        }

        public void Stop()
        {
            IsStarted = false;
            Interlocked.Increment(ref _generation);
            _timer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        }

        public void Dispose()
        {
            Stop();
            _timer.Dispose();
        }

        private void OnElapsed(object state)
        {
            // Captured here and compared again on the dispatcher. For example, a tick taken at
            // generation 3, followed by Stop (4) and Start (5), sees 3 ≠ 5 and is skipped.
            int generation = Volatile.Read(ref _generation);
            _dispatcher.ExecuteAsync(() =>
            {
                if (IsStarted && generation == Volatile.Read(ref _generation))
                {
                    _onTick();
                }
            });
        }
    }
}
