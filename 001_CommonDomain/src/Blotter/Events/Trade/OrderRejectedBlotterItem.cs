/*
 * Immutable record of a refused order; unlike the filled items it keeps the order id and type, the
 * requested price as a decimal and the reason text, and its item id is supplied separately from
 * the order id.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    /// <summary>
    /// An order the account refused, in the feed, with the reason. Volumes are in units here, so a lot is one unit.
    /// </summary>
    public class OrderRejectedBlotterItem : BlotterItemBase, IOrderRejectedBlotterItem, IOrderRejectedEventInfo
    {
        public OrderRejectedBlotterItem(long id, DateTime utcItemTime, long orderId, string symbolName, TradeSide tradeSide, OrderType orderType,
            decimal volume, string measurementUnits, decimal price, double? takeProfit, double? stopLoss, string rejectReason, ICIdTraderAccount traderAccount)
            : base(id, BlotterItemType.OrderRejected, utcItemTime, "OrderRejected")
        {
            OrderId = orderId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            OrderType = orderType;
            // The units go only into Size; this item has no separate MeasurementUnits property.
            Size = new ContractForDifferenceBlotterSize(volume, measurementUnits);
            Price = price;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            RejectReason = rejectReason;
            TraderAccount = traderAccount;
        }

        /// <summary>
        /// EventInfo is the item itself under its event-info interface.
        /// </summary>
        public IOrderRejectedEventInfo EventInfo => this;

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }

        public double? TakeProfit { get; }

        public double? StopLoss { get; }

        public long OrderId { get; }

        public IBlotterSize Size { get; }

        /// <summary>
        /// TradingBlotterItems passes 0 here when the order's price is null, so a zero price can
        /// mean that no price was set.
        /// </summary>
        public decimal Price { get; }

        public string RejectReason { get; }

        public ICIdTraderAccount TraderAccount { get; }

        /// <summary>
        /// Fixed at 1 for every instance, so dividing a volume by it leaves the volume unchanged.
        /// </summary>
        public decimal LotSize => 1m;
    }
}
