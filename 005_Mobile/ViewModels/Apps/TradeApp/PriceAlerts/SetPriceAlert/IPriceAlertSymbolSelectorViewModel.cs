using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// The symbol of a new price alert, with the chosen symbol's current prices.
    /// </summary>
    public interface IPriceAlertSymbolSelectorViewModel : ISymbolSelectorViewModel
    {
        string SelectedSymbolQuotes { get; }
    }
}
