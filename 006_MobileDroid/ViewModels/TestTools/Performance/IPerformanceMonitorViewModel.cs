/*
 * Bindable, read-only view of the performance overlay: UI-thread loading, plus a monitor for the
 * main thread and the UI thread.
 */
using System.ComponentModel;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public interface IPerformanceMonitorViewModel : INotifyPropertyChanged
    {
        ISamplingViewModel SamplingViewModel { get; }

        IDispatcherMonitorViewModel MainThreadMonitorViewModel { get; }

        IDispatcherMonitorViewModel UIThreadMonitorViewModel { get; }
    }
}
