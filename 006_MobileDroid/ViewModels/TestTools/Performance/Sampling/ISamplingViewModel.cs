/*
 * Read-only Loading and MaxWaitingTimeInMilliseconds values, with their changes announced through
 * PropertyChanged.
 */
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    public interface ISamplingViewModel : INotifyPropertyChanged
    {
        int Loading { get; }

        long MaxWaitingTimeInMilliseconds { get; }
    }
}
