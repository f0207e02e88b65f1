/*
 * Immutable record of a closing deal; the item id is the deal id, and the close reason is kept
 * both as the raw TradeCloseReason and folded into a three-way PositionClosedType.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Deals;
using Common.Domain.Traders;
using Common.Domain.Trading;

namespace Common.Domain.Blotter.Events.Trade
{
    /// <summary>
    /// A closing deal in the feed: the volume of the position it closed, at which price, with which result and why (its
    /// deal's reason: the user, the stop loss or take profit, which are the position's protection, or a stop out).
    /// </summary>
    public class PositionClosedBlotterItem : BlotterItemBase, IPositionClosedBlotterItem, IPositionClosedEventInfo
    {
        public PositionClosedBlotterItem(long dealId, DateTime utcItemTime, TradeCloseReason closeReason, DealType dealType, long positionId,
            string symbolName, TradeSide tradeSide, decimal volume, string measurementUnits, double executionPrice, decimal netProfit,
            double? takeProfit, double? stopLoss, ICIdTraderAccount traderAccount)
            : base(dealId, BlotterItemType.PositionClosed, utcItemTime, "PositionClosed")
        {
            DealId = dealId;
            CloseReason = closeReason;
            // User maps to ClosedByUser and StopOut maps to ClosedByStopOut; every other value of
            // TradeCloseReason falls through to ClosedByProtection, so a close by stop loss or
            // take profit gives ClosedByProtection.
            PositionClosedType = closeReason == TradeCloseReason.User ? PositionClosedType.ClosedByUser
                : closeReason == TradeCloseReason.StopOut ? PositionClosedType.ClosedByStopOut
                : PositionClosedType.ClosedByProtection;
            // TradingBlotterItems always passes DealType.Close here.
            DealType = dealType;
            PositionId = positionId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            Size = new ContractForDifferenceBlotterSize(volume, measurementUnits);
            MeasurementUnits = measurementUnits;
            ExecutionPrice = executionPrice;
            // Net profit stays a decimal while the prices are doubles; nothing here converts
            // between the two.
            NetProfit = netProfit;
            // Take profit and stop loss come from the position, and TradingBlotterItems passes
            // null for both when the event has no position.
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            TraderAccount = traderAccount;
        }

        /// <summary>
        /// EventInfo returns this item through its event-info interface.
        /// </summary>
        public IPositionClosedEventInfo EventInfo => this;

        public PositionClosedType PositionClosedType { get; }

        public TradeCloseReason CloseReason { get; }

        public double ExecutionPrice { get; }

        public DealType DealType { get; }

        public long DealId { get; }

        public decimal NetProfit { get; }

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        public double? TakeProfit { get; }

        public double? StopLoss { get; }

        public long PositionId { get; }

        public IBlotterSize Size { get; }

        public ICIdTraderAccount TraderAccount { get; }

        public string MeasurementUnits { get; }
    }
}
