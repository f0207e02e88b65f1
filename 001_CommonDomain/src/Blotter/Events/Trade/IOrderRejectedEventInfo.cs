/*
 * Details of a rejected order: symbol, side, order type, optional protection levels, order id,
 * size, price, rejection reason, account and lot size. Unlike the fill infos, it has no position
 * id or units string, and its price is decimal.
 */
using Common.Domain.Trade;
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    public interface IOrderRejectedEventInfo
    {
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        OrderType OrderType { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long OrderId { get; }
        IBlotterSize Size { get; }
        decimal Price { get; }
        string RejectReason { get; }
        ICIdTraderAccount TraderAccount { get; }
        decimal LotSize { get; }
    }
}
