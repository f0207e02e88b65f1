/*
 * Fill details of a market order: symbol, side, optional take-profit and stop-loss, position id,
 * size and units, price and account. Prices are double here, while the rejected-order info uses
 * decimal.
 */
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    public interface IMarketOrderFilledEventInfo
    {
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long PositionId { get; }
        IBlotterSize Size { get; }
        string MeasurementUnits { get; }
        double PositionPrice { get; }
        ICIdTraderAccount TraderAccount { get; }
    }
}
