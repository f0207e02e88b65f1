using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    /// <summary>
    /// A position on the chart: its entry price line and its stop loss and take profit lines (null when not set).
    /// </summary>
    public interface IChartPositionViewModel : IChartPriceScrollableViewModel
    {
        IPositionEntryPriceViewModel EntryPriceViewModel { get; }

        IChartProtectionViewModel StopLossViewModel { get; }

        IChartProtectionViewModel TakeProfitViewModel { get; }
    }
}
