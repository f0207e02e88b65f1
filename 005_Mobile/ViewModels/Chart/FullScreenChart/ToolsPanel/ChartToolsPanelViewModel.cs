using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The tools panel under the full-screen chart: the main tools, or the panel of what is being worked on (a position, an
    /// order, the crosshair, a drawing, price alerts). Panels the chart does not offer stay null and are never shown.
    /// </summary>
    public sealed class ChartToolsPanelViewModel : ViewModelBase, IChartToolsPanelViewModel
    {
        private SelectedToolsPanel _selectedToolsPanel = SelectedToolsPanel.Main;

        public ChartToolsPanelViewModel(IChartColorsViewModel colorsViewModel)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public SelectedToolsPanel SelectedToolsPanel
        {
            get => _selectedToolsPanel;
            private set => SetProperty(ref _selectedToolsPanel, value);
        }

        public IChartMainToolsPanelViewModel ChartMainToolsPanelViewModel { get; set; }

        public IChartPositionToolsPanelViewModel ChartPositionToolsPanelViewModel { get; init; }

        public IChartOrderToolsPanelViewModel ChartOrderToolsPanelViewModel { get; init; }

        public IChartCrosshairToolsPanelViewModel ChartCrosshairToolsPanelViewModel { get; init; }

        public IChartDrawingToolsPanelViewModel ChartDrawingToolsPanelViewModel { get; init; }

        public IChartPriceAlertsToolsPanelViewModel ChartPriceAlertsToolsPanelViewModel { get; init; }

        /// <summary>
        /// Shows the panel if the chart offers it; the main tools otherwise.
        /// </summary>
        public void Show(SelectedToolsPanel panel)
        {
            object panelViewModel = panel switch
            {
                SelectedToolsPanel.Position => ChartPositionToolsPanelViewModel,
                SelectedToolsPanel.Order => ChartOrderToolsPanelViewModel,
                SelectedToolsPanel.Crosshair => ChartCrosshairToolsPanelViewModel,
                SelectedToolsPanel.Drawing => ChartDrawingToolsPanelViewModel,
                SelectedToolsPanel.PriceAlerts => ChartPriceAlertsToolsPanelViewModel,
                _ => ChartMainToolsPanelViewModel
            };
            SelectedToolsPanel = panelViewModel != null ? panel : SelectedToolsPanel.Main;
        }
    }
}
