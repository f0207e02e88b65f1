/*
 * Immutable record of a filled market order, built by TradingBlotterItems from a trade event; the
 * item id passed to the base is the position id, so the item and its position share one number.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
    /// <summary>
    /// A filled order in the feed: the position it opened, at its entry price, on the account it was placed on.
    /// </summary>
    public class MarketOrderFilledBlotterItem : BlotterItemBase, IMarketOrderFilledBlotterItem, IMarketOrderFilledEventInfo
    {
        public MarketOrderFilledBlotterItem(long positionId, DateTime utcItemTime, string symbolName, TradeSide tradeSide, decimal volume,
            string measurementUnits, double positionPrice, double? takeProfit, double? stopLoss, ICIdTraderAccount traderAccount)
            : base(positionId, BlotterItemType.MarketOrderFilled, utcItemTime, "MarketOrderFilled")
        {
            PositionId = positionId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            // Volume and units are wrapped together in a contract-for-difference size, and the
            // units are also kept on their own in MeasurementUnits.
            Size = new ContractForDifferenceBlotterSize(volume, measurementUnits);
            MeasurementUnits = measurementUnits;
            PositionPrice = positionPrice;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            TraderAccount = traderAccount;
        }

        /// <summary>
        /// Returns this same object seen through its event-info interface, so readers of EventInfo
        /// and of the item see identical values.
        /// </summary>
        public IMarketOrderFilledEventInfo EventInfo => this;

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        /// <summary>
        /// TakeProfit and StopLoss come from the order that was filled and are null when the order
        /// had none.
        /// </summary>
        public double? TakeProfit { get; }

        public double? StopLoss { get; }

        public long PositionId { get; }

        public IBlotterSize Size { get; }

        public string MeasurementUnits { get; }

        public double PositionPrice { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
