/*
 * Exposes the period sheet's rows as plain objects, so one list can hold rows of different types.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        IEnumerable<object> Items { get; }
    }
}
