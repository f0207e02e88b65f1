using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingParametersSheetParameterViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        bool IsSelected { get; }

        IEnumerable<IDrawingParametersSheetParameterViewModel> ContainedParameters { get; }
    }
}
