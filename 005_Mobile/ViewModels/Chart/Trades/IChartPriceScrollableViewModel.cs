namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// Something drawn at a price on the chart (position, order, alert) that scrolls with the prices.
    /// </summary>
    public interface IChartPriceScrollableViewModel
    {
    }
}
