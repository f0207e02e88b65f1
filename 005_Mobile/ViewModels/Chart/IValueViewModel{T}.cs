/*
 * Contract for a view model exposing one value of type T with change notification.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart
{
    public interface IValueViewModel<T> : INotifyPropertyChanged
    {
        T Value { get; }
    }
}
