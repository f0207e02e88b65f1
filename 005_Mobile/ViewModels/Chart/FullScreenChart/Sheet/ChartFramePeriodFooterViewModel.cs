using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The last entry of the chart's period sheet: opens the full period selector.
    /// </summary>
    public sealed class ChartFramePeriodFooterViewModel : IChartFramePeriodFooterViewModel
    {
        public ChartFramePeriodFooterViewModel(IChartColorsViewModel colorsViewModel, IMobileCommand clickCommand)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            ClickCommand = clickCommand;
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IMobileCommand ClickCommand { get; }
    }
}
