/*
 * Builds three monitors: a loading sampler for the UI thread, and one dispatcher monitor each for
 * the main thread dispatcher and the UI thread dispatcher. Every child publishes its values
 * through the UI thread dispatcher, so bound properties change on the UI thread. Each child owns a
 * running timer, and only Dispose here stops all of them.
 */
using System;
using Core.Framework.Extension.Threading;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    /// <summary>
    /// The performance overlay: the UI thread's loading and lag, and both dispatchers' monitors.
    /// </summary>
    public sealed class PerformanceMonitorViewModel : ViewModelBase, IPerformanceMonitorViewModel, IDisposable
    {
        private readonly SamplingViewModel _sampling;
        private readonly DispatcherMonitorViewModel _mainThread;
        private readonly DispatcherMonitorViewModel _uiThread;

        public PerformanceMonitorViewModel(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            // The UI dispatcher is both the one measured and the one that publishes, so this
            // sampler measures the UI thread's own delay.
            _sampling = new SamplingViewModel(uiThreadDispatcher, uiThreadDispatcher);
            _mainThread = new DispatcherMonitorViewModel("Main thread", mainThreadDispatcher, uiThreadDispatcher);
            _uiThread = new DispatcherMonitorViewModel("UI thread", uiThreadDispatcher, uiThreadDispatcher);
        }

        public ISamplingViewModel SamplingViewModel => _sampling;

        public IDispatcherMonitorViewModel MainThreadMonitorViewModel => _mainThread;

        public IDispatcherMonitorViewModel UIThreadMonitorViewModel => _uiThread;

        public void Dispose()
        {
            _sampling.Dispose();
            _mainThread.Dispose();
            _uiThread.Dispose();
        }
    }
}
