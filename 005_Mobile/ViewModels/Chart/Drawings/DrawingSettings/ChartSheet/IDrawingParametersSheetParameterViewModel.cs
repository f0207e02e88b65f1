/*
 * Contract for one button of a drawing's parameter sheet: selection state, icon, whether it starts
 * a group, its tap command and the parameters it holds, with change notification and chart
 * colours.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingParametersSheetParameterViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        bool IsSelected { get; }

        SheetDrawingParameterIcon Icon { get; }

        bool IsGroupStarter { get; }

        IMobileCommand TapCommand { get; }

        IEnumerable<object> ContainedParameters { get; }
    }
}
