/*
 * An orders tab: its order rows and the status of their loading.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IOrdersTabViewModel : ITabViewModel
    {
        IUIThreadCollection<IOrderViewModel> Items { get; }

        LoadingStatusViewModel LoadingStatusViewModel { get; }
    }
}
