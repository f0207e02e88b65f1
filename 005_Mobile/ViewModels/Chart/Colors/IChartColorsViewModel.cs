using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The chart's current theme and its colours; both change together.
    /// </summary>
    public interface IChartColorsViewModel : INotifyPropertyChanged
    {
        Theme Theme { get; set; }

        IChartColorConfiguration Configuration { get; }
    }
}
