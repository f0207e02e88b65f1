/*
 * Adds a symbol object and a trade side to the broker-message news item.
 */
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.BrokerMessages
{
    public interface IBrokerMessageCreateNewOrderItem : IBrokerMessageNewsItem
    {
        ISymbol SymbolModel { get; }
        TradeSide TradeSide { get; }
    }
}
