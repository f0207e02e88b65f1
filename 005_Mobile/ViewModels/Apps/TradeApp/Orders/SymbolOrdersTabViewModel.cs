using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// The pending orders of one symbol.
    /// </summary>
    public sealed class SymbolOrdersTabViewModel : OrdersTabViewModelBase
    {
        private readonly string _symbolName;

        public SymbolOrdersTabViewModel(string symbolName, ILoadingStatusProvider loadingStatusProvider)
            : base(loadingStatusProvider)
        {
            _symbolName = symbolName;
        }

        public void Show(IEnumerable<IOrderViewModel> orders)
        {
            SetItems(orders.Where(o => o.SymbolName == _symbolName));
        }
    }
}
