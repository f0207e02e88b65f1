/*
 * Exposes how the panel plots its bars, observable through INotifyPropertyChanged.
 */
using System.ComponentModel;
using Common.Domain.Chart;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPlotTypeViewModel : INotifyPropertyChanged
    {
        ChartPlotType PlotType { get; }
    }
}
