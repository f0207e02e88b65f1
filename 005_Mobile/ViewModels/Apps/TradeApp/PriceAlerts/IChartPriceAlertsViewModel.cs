using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// The price alerts screen opened from the chart, for the chart's symbol.
    /// </summary>
    public interface IChartPriceAlertsViewModel : INavigatableViewModel
    {
        IPriceAlertsListViewModel ListViewModel { get; }
    }
}
