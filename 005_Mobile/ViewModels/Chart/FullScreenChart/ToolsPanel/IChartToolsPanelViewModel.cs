/*
 * Groups the six panel view models of the full-screen chart's tools area behind one object, next
 * to SelectedToolsPanel, the value that tells which kind of panel is selected. Each child also
 * carries the chart colours through its own base interface.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartToolsPanelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        SelectedToolsPanel SelectedToolsPanel { get; }

        IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel { get; }

        IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel { get; }

        IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel { get; }

        IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel { get; }

        IChartDrawingToolsPanelViewModel ChartDrawingToolsPanelViewModel { get; }

        IChartPriceAlertsToolsPanelViewModel ChartPriceAlertsToolsPanelViewModel { get; }
    }
}
