using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Trading
{
    /// <summary>
    /// A pending order of the account, or what a new order asks for.
    /// </summary>
    public sealed class TradeOrder
    {
        public TradeOrder(ISymbol symbol, OrderType orderType, TradeSide tradeSide, decimal volume, decimal? price,
            decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss, DateTime? expiryUtc, string comment, decimal? limitRange = null)
        {
            Symbol = symbol;
            OrderType = orderType;
            TradeSide = tradeSide;
            Volume = volume;
            Price = price;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            IsTrailingStopLoss = isTrailingStopLoss;
            ExpiryUtc = expiryUtc;
            Comment = comment;
            LimitRange = limitRange;
        }

        /// <summary>
        /// The order's number once the account holds it; 0 before.
        /// </summary>
        public long Id { get; internal set; }

        public ISymbol Symbol { get; }

        /// <summary>
        /// A stop limit order whose stop price was reached beyond its range waits as a limit order at that price.
        /// </summary>
        public OrderType OrderType { get; internal set; }

        public TradeSide TradeSide { get; }

        public decimal Volume { get; internal set; }

        public decimal? Price { get; internal set; }

        public decimal? TakeProfit { get; internal set; }

        public decimal? StopLoss { get; internal set; }

        /// <summary>
        /// The take profit set in pips: when the order fills, it is placed this far from the fill price rather than at
        /// <see cref="TakeProfit"/>, which estimates it. Null when set as a price.
        /// </summary>
        public decimal? TakeProfitPips { get; set; }

        /// <summary>
        /// The stop loss set in pips, placed this far from the fill price; null when set as a price.
        /// </summary>
        public decimal? StopLossPips { get; set; }

        public bool IsTrailingStopLoss { get; internal set; }

        public DateTime? ExpiryUtc { get; internal set; }

        public string Comment { get; }

        /// <summary>
        /// How far (in pips) past its stop price a stop limit order may still fill.
        /// </summary>
        public decimal? LimitRange { get; internal set; }

        public DateTime OpenTimeUtc { get; internal set; }
    }
}
