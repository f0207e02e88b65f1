/*
 * Supplies a chart colours view model for use on the main thread.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public interface IMainThreadChartColorsViewModelProvider
    {
        IChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
