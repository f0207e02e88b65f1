/*
 * Gives one dispatcher a title, a per-priority queue-wait probe and a loading sampler. Both
 * measure the given dispatcher and publish their values through the UI thread dispatcher. Dispose
 * stops both of them.
 */
using System;
using Core.Framework.Extension.Threading;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    /// <summary>
    /// One dispatcher's waits by priority and its loading.
    /// </summary>
    public sealed class DispatcherMonitorViewModel : ViewModelBase, IDispatcherMonitorViewModel, IDisposable
    {
        private readonly QueueSizeViewModel _queueSize;
        private readonly SamplingViewModel _loading;

        public DispatcherMonitorViewModel(string title, IThreadDispatcher dispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            Title = title;
            // Both children start their timers in their constructors, so probing begins as soon as
            // this object is built and runs until Dispose.
            _queueSize = new QueueSizeViewModel(dispatcher, uiThreadDispatcher);
            _loading = new SamplingViewModel(dispatcher, uiThreadDispatcher);
        }

        public string Title { get; }

        public IQueueSizeViewModel QueueSizeViewModel => _queueSize;

        public ISamplingViewModel LoadingViewModel => _loading;

        public void Dispose()
        {
            _queueSize.Dispose();
            _loading.Dispose();
        }
    }
}
