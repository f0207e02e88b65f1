/*
 * Details of a closed position: how it was closed, the execution price, the deal type and id, and
 * the net profit as a decimal. It also has the shared trade fields: symbol, side, optional
 * take-profit and stop-loss, position id, size, account and units.
 */
using Common.Domain.Deals;
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    public interface IPositionClosedEventInfo
    {
        PositionClosedType PositionClosedType { get; }
        double ExecutionPrice { get; }
        DealType DealType { get; }
        long DealId { get; }
        decimal NetProfit { get; }
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long PositionId { get; }
        IBlotterSize Size { get; }
        ICIdTraderAccount TraderAccount { get; }
        string MeasurementUnits { get; }
    }
}
