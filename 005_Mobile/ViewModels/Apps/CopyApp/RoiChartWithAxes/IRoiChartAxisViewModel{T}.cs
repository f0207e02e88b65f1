using System.ComponentModel;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>
    /// The range of one axis of the ROI chart (a <see cref="MinMax"/> or <see cref="MinMax{T}"/>) and the format of its labels.
    /// </summary>
    public interface IRoiChartAxisViewModel<T> : INotifyPropertyChanged
    {
        T MinMax { get; }

        string FormatText { get; }
    }
}
