/*
 * Exposes the details sheet's buttons, the selected button and the edit command passed in, with
 * change notification and the chart colours.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    public interface IDrawingDetailsSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        IEnumerable<IDrawingParametersSheetParameterViewModel> Parameters { get; }

        IDrawingParametersSheetParameterViewModel SelectedParameter { get; }

        IMobileCommand EditDrawingCommand { get; }
    }
}
