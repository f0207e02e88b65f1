using System.ComponentModel;
using Common.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>
    /// The highest or lowest point of the ROI chart.
    /// </summary>
    public interface IRoiChartExtremumViewModel : INotifyPropertyChanged
    {
        Roi Roi { get; }

        decimal? Value { get; }
    }
}
