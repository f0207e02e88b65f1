/*
 * Details of a position change: the kind of change, plus symbol, side, optional take-profit and
 * stop-loss, position id, size and account. Unlike the close info, it has no price, profit or
 * units.
 */
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    public interface IPositionModifiedEventInfo
    {
        PositionModifiedType PositionModifiedType { get; }
        string SymbolName { get; }
        TradeSide TradeSide { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long PositionId { get; }
        IBlotterSize Size { get; }
        ICIdTraderAccount TraderAccount { get; }
    }
}
