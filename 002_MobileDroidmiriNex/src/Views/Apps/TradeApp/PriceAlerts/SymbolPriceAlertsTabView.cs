/*
 * Binds the shared price-alerts tab base to SymbolPriceAlertsTabViewModel, adding nothing.
 */
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    public class SymbolPriceAlertsTabView : PriceAlertsTabViewBase<SymbolPriceAlertsTabViewModel>
    {
    }
}
