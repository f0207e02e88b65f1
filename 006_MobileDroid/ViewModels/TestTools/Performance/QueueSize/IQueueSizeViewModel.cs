/*
 * Queue waits of one dispatcher at high, normal and low priority, as text.
 */
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    public interface IQueueSizeViewModel : INotifyPropertyChanged
    {
        string High { get; }

        string Middle { get; }

        string Low { get; }
    }
}
