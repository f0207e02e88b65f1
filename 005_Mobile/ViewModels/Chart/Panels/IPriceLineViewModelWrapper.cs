/*
 * Wraps a price line and hands out the instance meant for UI-thread use.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPriceLineViewModelWrapper : INotifyPropertyChanged
    {
        IPriceLineViewModel UIThreadPriceLineViewModel { get; }
    }
}
