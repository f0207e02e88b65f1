/*
 * A named on/off switch that the view can read and write, with change notification.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionSheetItemViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        string Name { get; }

        bool IsSelected { get; set; }
    }
}
