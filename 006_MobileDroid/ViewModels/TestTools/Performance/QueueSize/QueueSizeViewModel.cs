/*
 * A timer fires at once and then every second. Each tick posts one work item per priority to the
 * monitored dispatcher and times how long that item waits before it runs. The resulting text is
 * passed to the UI thread dispatcher, which sets the matching property, so change notifications
 * reach bindings on the UI thread. All three properties stay null until the first probes have run.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    /// <summary>
    /// How long work of high, normal and low priority waits in a dispatcher's queue, probed once a second.
    /// </summary>
    public sealed class QueueSizeViewModel : ViewModelBase, IQueueSizeViewModel, IDisposable
    {
        private readonly IThreadDispatcher _dispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly Timer _timer;
        private string _high;
        private string _middle;
        private string _low;

        public QueueSizeViewModel(IThreadDispatcher dispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _dispatcher = dispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            // Timer callbacks run on the thread pool. Each tick posts new probes whether or not
            // the earlier ones have run, so a dispatcher stalled for several seconds holds several
            // probes per priority.
            _timer = new Timer(_ => ProbeAll(), null, TimeSpan.Zero, TimeSpan.FromSeconds(1));
        }

        public string High
        {
            get => _high;
            private set => SetProperty(ref _high, value);
        }

        public string Middle
        {
            get => _middle;
            private set => SetProperty(ref _middle, value);
        }

        public string Low
        {
            get => _low;
            private set => SetProperty(ref _low, value);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private void ProbeAll()
        {
            Probe(DispatcherPriority.High, text => High = text);
            // Normal priority is shown in the property named Middle.
            Probe(DispatcherPriority.Normal, text => Middle = text);
            Probe(DispatcherPriority.Low, text => Low = text);
        }

        private void Probe(DispatcherPriority priority, Action<string> show)
        {
            // The stopwatch starts before the post and is read inside the work item, so it
            // measures queue delay only. For example, an item posted at 0 ms that runs at 230 ms
            // gives "230 ms".
            Stopwatch waiting = Stopwatch.StartNew();
            _dispatcher.ExecuteAsync(() =>
            {
                string text = $"{waiting.ElapsedMilliseconds} ms";
                _uiThreadDispatcher.ExecuteAsync(() => show(text));
            }, priority);
        }
    }
}
