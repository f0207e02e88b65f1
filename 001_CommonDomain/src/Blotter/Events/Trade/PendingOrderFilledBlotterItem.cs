/*
 * Immutable record of a pending order that was filled; it keeps both ids, with the position's as
 * the item id and the order's in OrderId, plus the order type and the order price.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    /// <summary>
    /// A pending order filled in the feed: the order, at its price, and the position it opened.
    /// </summary>
    public class PendingOrderFilledBlotterItem : BlotterItemBase, IPendingOrderFilledBlotterItem, IPendingOrderFilledEventInfo
    {
        public PendingOrderFilledBlotterItem(long positionId, long orderId, DateTime utcItemTime, string symbolName, TradeSide tradeSide, OrderType orderType,
            decimal volume, string measurementUnits, double orderPrice, double? takeProfit, double? stopLoss, ICIdTraderAccount traderAccount)
            : base(positionId, BlotterItemType.PendingOrderFilled, utcItemTime, "PendingOrderFilled")
        {
            PositionId = positionId;
            OrderId = orderId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            OrderType = orderType;
            // Size wraps the volume with the units, and the units are also exposed alone in
            // MeasurementUnits.
            Size = new ContractForDifferenceBlotterSize(volume, measurementUnits);
            MeasurementUnits = measurementUnits;
            // When the order has no price, TradingBlotterItems passes the position's entry price
            // instead, so this value is the entry price in that case.
            OrderPrice = orderPrice;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            TraderAccount = traderAccount;
        }

        /// <summary>
        /// EventInfo hands back this object through its event-info interface.
        /// </summary>
        public IPendingOrderFilledEventInfo EventInfo => this;

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        /// <summary>
        /// The order type is taken from the order; the trade side comes from the position.
        /// </summary>
        public OrderType OrderType { get; }

        public double? TakeProfit { get; }

        public double? StopLoss { get; }

        public long OrderId { get; }

        public long PositionId { get; }

        public IBlotterSize Size { get; }

        public string MeasurementUnits { get; }

        public double OrderPrice { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
