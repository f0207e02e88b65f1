/*
 * The crosshair panel's contract: the distance measure's on and off state and commands, its period
 * and pips-or-points readouts, and a separate turn-off command.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartCrosshairToolsPanelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        bool IsDistanceMeasureActive { get; }

        string PeriodDistanceString { get; }

        string PipsOrPointsString { get; }

        IMobileCommand TurnOnDistanceMeasureCommand { get; }

        IMobileCommand TurnOffDistanceMeasureCommand { get; }

        IMobileCommand TurnOffCommand { get; }
    }
}
