/*
 * One chart option with its display name and a selection flag that can be read and set.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        bool IsSelected { get; set; }
    }
}
