using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Trading
{
    /// <summary>
    /// A closing deal: a position, or part of it, closed at a price.
    /// </summary>
    public sealed class TradeDeal
    {
        public TradeDeal(long id, long positionId, ISymbol symbol, TradeSide tradeSide, decimal volume, decimal entryPrice,
            decimal closePrice, DateTime openTimeUtc, DateTime closeTimeUtc, decimal netProfit, TradeCloseReason closeReason)
        {
            Id = id;
            PositionId = positionId;
            Symbol = symbol;
            TradeSide = tradeSide;
            Volume = volume;
            EntryPrice = entryPrice;
            ClosePrice = closePrice;
            OpenTimeUtc = openTimeUtc;
            CloseTimeUtc = closeTimeUtc;
            NetProfit = netProfit;
            CloseReason = closeReason;
        }

        public long Id { get; }

        public long PositionId { get; }

        public ISymbol Symbol { get; }

        /// <summary>
        /// The side of the position the deal closed.
        /// </summary>
        public TradeSide TradeSide { get; }

        public decimal Volume { get; }

        public decimal EntryPrice { get; }

        public decimal ClosePrice { get; }

        public DateTime OpenTimeUtc { get; }

        public DateTime CloseTimeUtc { get; }

        /// <summary>
        /// The deal's P&amp;L in the account's deposit currency, as its balance books it.
        /// </summary>
        public decimal NetProfit { get; }

        /// <summary>
        /// What closed the position: the user, its stop loss or take profit, a stop out.
        /// </summary>
        public TradeCloseReason CloseReason { get; }
    }
}
