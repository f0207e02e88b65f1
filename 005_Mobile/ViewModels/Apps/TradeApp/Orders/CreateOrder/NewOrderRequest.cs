using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// What a new order ticket asks for.
    /// </summary>
    public sealed class NewOrderRequest
    {
        public NewOrderRequest(ISymbol symbol, OrderType orderType, TradeSide tradeSide, decimal volume,
            decimal? price, decimal? takeProfit, decimal? stopLoss, bool isTrailingStopLoss, DateTime? expiry, string comment, decimal? limitRange = null)
        {
            Symbol = symbol;
            OrderType = orderType;
            TradeSide = tradeSide;
            Volume = volume;
            Price = price;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            IsTrailingStopLoss = isTrailingStopLoss;
            Expiry = expiry;
            Comment = comment;
            LimitRange = limitRange;
        }

        public ISymbol Symbol { get; }

        public OrderType OrderType { get; }

        public TradeSide TradeSide { get; }

        public decimal Volume { get; }

        public decimal? Price { get; }

        public decimal? TakeProfit { get; }

        public decimal? StopLoss { get; }

        /// <summary>The take profit set in pips, measured from the fill price; null when off.</summary>
        public decimal? TakeProfitPips { get; init; }

        /// <summary>The stop loss set in pips, measured from the fill price; null when off.</summary>
        public decimal? StopLossPips { get; init; }

        public bool IsTrailingStopLoss { get; }

        public DateTime? Expiry { get; }

        public string Comment { get; }

        /// <summary>
        /// How far (in pips) past its stop price a stop limit order may still fill; null for other orders.
        /// </summary>
        public decimal? LimitRange { get; }
    }
}
