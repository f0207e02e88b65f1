/*
 * The limit order tab adds only its title and the Limit type; the pending order base does all the
 * rest of the work.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    public sealed class NewLimitPendingOrderTabWrapperViewModel : PendingOrderTabViewModelBase
    {
        public NewLimitPendingOrderTabWrapperViewModel(ISymbol symbol, TradeSide tradeSide, SymbolQuotesViewModel quotes, Action<NewOrderRequest> send, Func<DateTime> nowInUserZone,
            TradeServices services, SymbolDailyStatistics statistics)
            : base(symbol, tradeSide, quotes, send, false, nowInUserZone, services, statistics)
        {
        }

        public override string Title => "Limit";

        protected override OrderType OrderType => OrderType.Limit;
    }
}
