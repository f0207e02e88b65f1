/*
 * The order panel's contract: only its edit and cancel commands, plus the chart colours and change
 * notification it gets from its base interfaces.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartOrderToolsPanelViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        IMobileCommand EditCommand { get; }

        IMobileCommand CancelCommand { get; }
    }
}
