using Common.Domain.Traders;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// Whether a protection level still lies on its side of the market for a trade: a take profit beyond the price the
    /// position would open at, a stop loss beyond the price it would close at.
    /// </summary>
    public static class TradeLevels
    {
        /// <summary>True while the prices are unknown.</summary>
        public static bool IsUsable(decimal level, bool isTakeProfit, TradeSide side, ISymbolQuotesViewModel quotes)
        {
            bool isBuy = side == TradeSide.Buy;
            decimal? price = isBuy == isTakeProfit ? quotes.Ask?.Price : quotes.Bid?.Price;
            return !price.HasValue || (isBuy == isTakeProfit ? level > price.Value : level < price.Value);
        }
    }
}
