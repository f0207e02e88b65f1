using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Trading
{
    /// <summary>
    /// An open position of the account.
    /// </summary>
    public sealed class TradePosition
    {
        public TradePosition(long id, ISymbol symbol, TradeSide tradeSide, decimal volume, decimal entryPrice, DateTime openTimeUtc, string comment)
        {
            Id = id;
            Symbol = symbol;
            TradeSide = tradeSide;
            Volume = volume;
            EntryPrice = entryPrice;
            OpenTimeUtc = openTimeUtc;
            Comment = comment;
        }

        public long Id { get; }

        public ISymbol Symbol { get; }

        public TradeSide TradeSide { get; }

        public decimal Volume { get; internal set; }

        public decimal EntryPrice { get; internal set; }

        public DateTime OpenTimeUtc { get; }

        public decimal? TakeProfit { get; internal set; }

        public decimal? StopLoss { get; internal set; }

        public bool IsTrailingStopLoss { get; internal set; }

        /// <summary>
        /// How far a trailing stop loss keeps from the price: its distance at the first price after it was set.
        /// </summary>
        internal decimal? TrailingDistance { get; set; }

        public string Comment { get; }

        /// <summary>
        /// The pending order that opened the position; null when a market order did.
        /// </summary>
        public long? OrderId { get; internal set; }

        /// <summary>
        /// The result of closing the position at the given bid and ask, in the symbol's quote currency.
        /// </summary>
        public decimal ProfitAt(decimal bid, decimal ask)
        {
            return TradeSide == TradeSide.Buy ? (bid - EntryPrice) * Volume : (EntryPrice - ask) * Volume;
        }
    }
}
