/*
 * Bindable, read-only view of one dispatcher's monitor: its title, its waits by priority and its
 * loading sampler.
 */
using System.ComponentModel;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public interface IDispatcherMonitorViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IQueueSizeViewModel QueueSizeViewModel { get; }

        ISamplingViewModel LoadingViewModel { get; }
    }
}
