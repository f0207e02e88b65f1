/*
 * Measures how long a dispatcher makes work wait. A timer posts a probe to the dispatcher every
 * 100 ms, and when the probe runs, Record adds its wait to a running total and keeps the longest
 * wait. On every tenth recorded probe the counters are reset, and the UI thread dispatcher
 * publishes the loading (from the total) and the longest wait. The counters are updated from
 * dispatcher threads and read from the timer path, hence Interlocked.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    /// <summary>
    /// Probes a thread's dispatcher ten times a second: the share of each second its probes spent
    /// waiting is its loading, and the longest wait is its lag; both are published once a second.
    /// </summary>
    public sealed class SamplingViewModel : ViewModelBase, ISamplingViewModel, IDisposable
    {
        private const int ProbesPerSecond = 10;

        private readonly IThreadDispatcher _dispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly Timer _timer;
        private long _waitedMilliseconds;
        private long _maxWaitedMilliseconds;
        private int _probes;
        private int _loading;
        private long _maxWaitingTimeInMilliseconds;

        public SamplingViewModel(IThreadDispatcher dispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _dispatcher = dispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            // The period is 1000 / 10 = 100 ms, and the first probe runs immediately, so a window
            // of ten probes nominally spans one second.
            _timer = new Timer(_ => Probe(), null, TimeSpan.Zero, TimeSpan.FromMilliseconds(1000 / ProbesPerSecond));
        }

        public int Loading
        {
            get => _loading;
            private set => SetProperty(ref _loading, value);
        }

        public long MaxWaitingTimeInMilliseconds
        {
            get => _maxWaitingTimeInMilliseconds;
            private set => SetProperty(ref _maxWaitingTimeInMilliseconds, value);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private void Probe()
        {
            Stopwatch waiting = Stopwatch.StartNew();
            _dispatcher.ExecuteAsync(() => Record(waiting.ElapsedMilliseconds));
        }

        private void Record(long waited)
        {
            // The total and the maximum cover the current window of ten probes.
            long total = Interlocked.Add(ref _waitedMilliseconds, waited);
            long max = Math.Max(Interlocked.Read(ref _maxWaitedMilliseconds), waited);
            Interlocked.Exchange(ref _maxWaitedMilliseconds, max);
            // Increment returns the new count, so the first nine calls return here and only the
            // tenth call, with count 10, publishes.
            if (Interlocked.Increment(ref _probes) < ProbesPerSecond)
            {
                return;
            }

            // The counters are cleared before publishing so that the next window starts from zero,
            // while total and max keep the values captured earlier.
            Interlocked.Exchange(ref _probes, 0);
            Interlocked.Exchange(ref _waitedMilliseconds, 0);
            Interlocked.Exchange(ref _maxWaitedMilliseconds, 0);
            // Ten probes span about 1000 ms, so the total wait divided by 10 is the percentage of
            // that second spent waiting. For example, waits adding up to 350 ms give 35, and
            // anything of 1000 ms or more is capped at 100.
            int loading = (int)Math.Min(100, total / 10);
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                Loading = loading;
                MaxWaitingTimeInMilliseconds = max;
            });
        }
    }
}
