/*
 * The main tools panel's contract: the chart's current frame period and plot type, the selected
 * sheet, and a short-tap and a long-tap command for each of its seven buttons. This lets every
 * button react differently to the two gestures.
 */
using System.ComponentModel;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartMainToolsPanelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        ChartFramePeriod ChartFramePeriod { get; }

        ChartPlotType ChartPlotType { get; }

        /// <summary>
        /// Nullable, so the panel can report that no sheet is selected at all; the price alert
        /// panel compares this same kind of value to decide its edit button's look.
        /// </summary>
        ChartSheetKind? SelectedSheet { get; }

        IMobileCommand ChartFramePeriodShortTapCommand { get; }

        IMobileCommand ChartFramePeriodLongTapCommand { get; }

        IMobileCommand PlotTypeShortTapCommand { get; }

        IMobileCommand PlotTypeLongTapCommand { get; }

        IMobileCommand IndicatorShortTapCommand { get; }

        IMobileCommand IndicatorLongTapCommand { get; }

        IMobileCommand OrderShortTapCommand { get; }

        IMobileCommand OrderLongTapCommand { get; }

        IMobileCommand DrawingShortTapCommand { get; }

        IMobileCommand DrawingLongTapCommand { get; }

        IMobileCommand CrosshairShortTapCommand { get; }

        IMobileCommand CrosshairLongTapCommand { get; }

        IMobileCommand SettingsShortTapCommand { get; }

        IMobileCommand SettingsLongTapCommand { get; }
    }
}
