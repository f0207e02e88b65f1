/*
 * The drawing panel's contract: the state a view binds to (rotation availability, lock, and which
 * of the coordinates, editor and price-alert-creation sheets is open), plus one command per
 * button, from rotation and duplication to lock and removal. Changes reach the view through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartDrawingToolsPanelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        bool CanRotate { get; }

        bool IsLocked { get; }

        bool IsDrawingCoordinatesSheetOpen { get; }

        bool IsDrawingEditorSheetOpen { get; }

        bool IsPriceAlertCreationSheetOpened { get; }

        IMobileCommand RotateCounterclockwiseCommand { get; }

        IMobileCommand RotateClockwiseCommand { get; }

        IMobileCommand DuplicateCommand { get; }

        IMobileCommand EditCommand { get; }

        IMobileCommand OpenDrawingEditorSheetCommand { get; }

        IMobileCommand CreatePriceAlertCommand { get; }

        IMobileCommand OpenPriceAlertScreenCommand { get; }

        IMobileCommand ToggleLockCommand { get; }

        IMobileCommand OpenDrawingCoordinatesSheetCommand { get; }

        IMobileCommand RemoveCommand { get; }
    }
}
