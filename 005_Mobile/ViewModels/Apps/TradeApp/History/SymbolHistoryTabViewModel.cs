using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// The closed deals of one symbol.
    /// </summary>
    public sealed class SymbolHistoryTabViewModel : HistoryTabViewModelBase
    {
        private readonly string _symbolName;

        public SymbolHistoryTabViewModel(string symbolName, ILoadingStatusProvider loadingStatusProvider)
            : base(TabsViewType.Symbol, loadingStatusProvider)
        {
            _symbolName = symbolName;
        }

        public void Show(IEnumerable<IDealViewModel> deals)
        {
            SetDeals(deals.Where(d => d.SymbolName == _symbolName), 0m);
        }
    }
}
