/*
 * Gives access to the view model the UI thread binds to.
 */
namespace Mobile.ViewModels.Chart.Trades
{
    public interface IChartPriceScrollablesViewModel
    {
        IChartPriceScrollablesMainThreadViewModel MainThreadViewModel { get; }
    }
}
