/*
 * The contract the full-screen chart screen exposes to its view: the chart, its tools panel and
 * sheets, a connection status value, and a back command.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Controls.ActionBar;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IPhoneFullScreenChartViewModel : INavigatableViewModel
    {
        IChartViewModel ChartViewModel { get; }

        IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }

        IChartSheetViewModel ChartSheetViewModel { get; }

        IValueViewModel<ConnectionStatusType> ConnectionStatusViewModel { get; }

        IMobileCommand BackCommand { get; }
    }
}
