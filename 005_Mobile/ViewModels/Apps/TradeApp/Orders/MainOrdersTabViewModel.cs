using System.Collections.Generic;
using Common.Domain.Repositories;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// Every pending order of the account.
    /// </summary>
    public sealed class MainOrdersTabViewModel : OrdersTabViewModelBase
    {
        public MainOrdersTabViewModel(ILoadingStatusProvider loadingStatusProvider)
            : base(loadingStatusProvider)
        {
        }

        public void Show(IEnumerable<IOrderViewModel> orders)
        {
            SetItems(orders);
        }
    }
}
