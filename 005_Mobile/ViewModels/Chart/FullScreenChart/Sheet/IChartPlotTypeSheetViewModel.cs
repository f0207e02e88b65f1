/*
 * Exposes the plot type sheet: the currently selected type, announced through change notification,
 * and one command per plot type for the view's buttons.
 */
using System.ComponentModel;
using Common.Domain.Chart;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartPlotTypeSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        ChartPlotType SelectedChartPlotType { get; }

        IMobileCommand SetBarsCommand { get; }

        IMobileCommand SetCandleSticksCommand { get; }

        IMobileCommand SetLineCommand { get; }

        IMobileCommand SetDotsCommand { get; }

        IMobileCommand SetAreaCommand { get; }
    }
}
