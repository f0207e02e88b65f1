/*
 * Fill details of a pending order. Unlike the market-fill info, it has both the order id and the
 * resulting position id, and an order type. It also has symbol, side, optional protection levels,
 * size with units, order price as a double, and account.
 */
using Common.Domain.Trade;
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    public interface IPendingOrderFilledEventInfo
    {
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        OrderType OrderType { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long OrderId { get; }
        long PositionId { get; }
        IBlotterSize Size { get; }
        string MeasurementUnits { get; }
        double OrderPrice { get; }
        ICIdTraderAccount TraderAccount { get; }
    }
}
