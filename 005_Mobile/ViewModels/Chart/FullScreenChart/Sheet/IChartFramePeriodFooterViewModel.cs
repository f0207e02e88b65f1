/*
 * Exposes the period sheet's footer as a single click command, with the chart colours.
 */
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodFooterViewModel : IMainThreadChartColorsViewModelProvider
    {
        IMobileCommand ClickCommand { get; }
    }
}
