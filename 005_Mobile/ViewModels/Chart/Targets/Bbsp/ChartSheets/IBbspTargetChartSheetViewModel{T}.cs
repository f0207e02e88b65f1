/*
 * A chart sheet contract exposing one typed content view model, with property-change notification.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    public interface IBbspTargetChartSheetViewModel<T> : INotifyPropertyChanged
    {
        T ContentViewModel { get; }
    }
}
