/*
 * History tab limited to one symbol's rows, matched by exact name. It rebuilds on trading changes
 * and volume-unit changes and passes zero as the total.
 */
using System.Linq;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// The closed deals of one symbol, refreshed as the account's trading changes.
    /// </summary>
    public sealed class SymbolHistoryTabViewModel : HistoryTabViewModelBase
    {
        private readonly string _symbolName;
        private readonly TradeServices _services;

        public SymbolHistoryTabViewModel(string symbolName, TradeServices services)
            : base(TabsViewType.Symbol, services)
        {
            _symbolName = symbolName;
            _services = services;
            _services.Trading.Changed += Refresh;
            _services.VolumeUnitChanged += Refresh;
            Refresh();
        }

        public override void Dispose()
        {
            _services.Trading.Changed -= Refresh;
            _services.VolumeUnitChanged -= Refresh;
            base.Dispose();
        }

        private void Refresh()
        {
            // The filter runs lazily, and SetDeals materializes it.
            SetDeals(_services.DealRows().Where(d => d.SymbolName == _symbolName), 0m);
        }
    }
}
