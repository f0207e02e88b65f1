/*
 * Orders tab for the main orders view model, reusing OrdersTabViewBase entirely.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class MainOrdersTabView : OrdersTabViewBase<Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel>
    {
    }
}
