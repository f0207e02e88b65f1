/*
 * The position panel's contract: edit, double and reverse commands, with closing split into
 * separate single-tap and double-tap commands so the view can tell the two gestures apart.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartPositionToolsPanelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        IMobileCommand EditCommand { get; }

        IMobileCommand DoubleCommand { get; }

        IMobileCommand ReverseCommand { get; }

        IMobileCommand CloseSingleTapCommand { get; }

        IMobileCommand CloseDoubleTapCommand { get; }
    }
}
