namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    /// <summary>
    /// A pending order on the chart: its entry price line and its stop loss and take profit lines (null when not set).
    /// </summary>
    public interface IChartPendingOrderViewModel : IChartPriceScrollableViewModel
    {
        IPendingOrderEntryPriceViewModel EntryPriceViewModel { get; }

        IChartProtectionViewModel StopLossViewModel { get; }

        IChartProtectionViewModel TakeProfitViewModel { get; }
    }
}
