/*
 * Contract for a view model that exposes the chart options and reports their changes.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart
{
    public interface IChartOptionsViewModel : INotifyPropertyChanged
    {
        ChartOption Options { get; }
    }
}
