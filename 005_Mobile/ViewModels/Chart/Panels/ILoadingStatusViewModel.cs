/*
 * Exposes a loading flag that views can observe through INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface ILoadingStatusViewModel : INotifyPropertyChanged
    {
        bool IsLoading { get; }
    }
}
