/*
 * Orders tab for a single symbol, reusing OrdersTabViewBase entirely.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class SymbolOrdersTabView : OrdersTabViewBase<Mobile.ViewModels.Apps.TradeApp.Orders.SymbolOrdersTabViewModel>
    {
    }
}
