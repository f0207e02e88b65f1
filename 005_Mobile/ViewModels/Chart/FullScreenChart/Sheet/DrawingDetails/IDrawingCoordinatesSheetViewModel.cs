/*
 * Exposes the coordinates sheet's buttons and the selected one to the view, with change
 * notification and the chart colours.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    public interface IDrawingCoordinatesSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        IEnumerable<IDrawingParametersSheetParameterViewModel> Parameters { get; }

        IDrawingParametersSheetParameterViewModel SelectedParameter { get; }
    }
}
