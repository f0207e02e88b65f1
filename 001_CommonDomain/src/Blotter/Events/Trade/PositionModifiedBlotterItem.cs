/*
 * Immutable record of a change to an open position; TradingBlotterItems gives it the deal id when
 * the event has a deal and otherwise the event's running number in the trading list.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    /// <summary>
    /// A change of an open position in the feed: part of it closed, volume added, reversed or closed by a stop out, with
    /// the volume changed.
    /// </summary>
    public class PositionModifiedBlotterItem : BlotterItemBase, IPositionModifiedBlotterItem, IPositionModifiedEventInfo
    {
        public PositionModifiedBlotterItem(long id, DateTime utcItemTime, PositionModifiedType positionModifiedType, long positionId, string symbolName,
            TradeSide tradeSide, decimal volume, string measurementUnits, double? takeProfit, double? stopLoss, ICIdTraderAccount traderAccount)
            : base(id, BlotterItemType.PositionModified, utcItemTime, "PositionModified")
        {
            // The kind of change arrives already decided; nothing here checks that the volume fits
            // that kind.
            PositionModifiedType = positionModifiedType;
            PositionId = positionId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            // The units are kept only inside Size; unlike the filled and closed items, this item
            // has no MeasurementUnits property.
            Size = new ContractForDifferenceBlotterSize(volume, measurementUnits);
            // Take profit and stop loss are the position's current values, and null when the
            // position has none.
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            TraderAccount = traderAccount;
        }

        /// <summary>
        /// EventInfo returns this item through its event-info interface.
        /// </summary>
        public IPositionModifiedEventInfo EventInfo => this;

        public PositionModifiedType PositionModifiedType { get; }

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        public double? TakeProfit { get; }

        public double? StopLoss { get; }

        public long PositionId { get; }

        public IBlotterSize Size { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
