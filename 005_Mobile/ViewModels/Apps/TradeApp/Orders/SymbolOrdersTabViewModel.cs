/*
 * Lists the pending orders of a single symbol and rebuilds the list from TradeServices.OrderRows
 * whenever trading or the volume unit changes. The constructor subscribes and fills the list at
 * once. Dispose unsubscribes before the base class disposes its own state.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// The pending orders of one symbol, refreshed as the account's trading changes.
    /// </summary>
    public sealed class SymbolOrdersTabViewModel : OrdersTabViewModelBase
    {
        private readonly string _symbolName;
        /// <summary>
        /// The base class keeps its services private, so this class holds its own reference for
        /// subscribing and unsubscribing.
        /// </summary>
        private readonly TradeServices _services;

        public SymbolOrdersTabViewModel(string symbolName, TradeServices services)
            : base(services)
        {
            _symbolName = symbolName;
            _services = services;
            // These events may be raised off the UI thread. SetItems moves the list update onto
            // the UI thread.
            _services.Trading.Changed += Refresh;
            _services.VolumeUnitChanged += Refresh;
            // Fills the list once at construction, so it is not empty until the first change.
            Refresh();
        }

        public override void Dispose()
        {
            // Unsubscribing first means a late event cannot rebuild rows after the loading status
            // is disposed.
            _services.Trading.Changed -= Refresh;
            _services.VolumeUnitChanged -= Refresh;
            base.Dispose();
        }

        private void Refresh()
        {
            // Exact, case-sensitive name comparison. An order on "eurusd" would not match
            // "EURUSD".
            SetItems(_services.OrderRows(o => o.Symbol.Name == _symbolName));
        }
    }
}
