/*
 * The stop order tab adds only its title and the Stop type; the pending order base does the rest,
 * with true for the flag after send, as the stop limit tab passes.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    public sealed class NewStopPendingOrderTabWrapperViewModel : PendingOrderTabViewModelBase
    {
        public NewStopPendingOrderTabWrapperViewModel(ISymbol symbol, TradeSide tradeSide, SymbolQuotesViewModel quotes, Action<NewOrderRequest> send, Func<DateTime> nowInUserZone,
            TradeServices services, SymbolDailyStatistics statistics)
            : base(symbol, tradeSide, quotes, send, true, nowInUserZone, services, statistics)
        {
        }

        public override string Title => "Stop";

        protected override OrderType OrderType => OrderType.Stop;
    }
}
