/*
 * The chart period and zoom that panels bind to, with change notification.
 */
using System.ComponentModel;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IChartContextViewModel : INotifyPropertyChanged
    {
        ChartFramePeriod ChartFramePeriod { get; }

        IZoomParameters ZoomParameters { get; }
    }
}
