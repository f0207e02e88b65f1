using System;
using System.Collections.Generic;
using Common.Domain.Trading;

namespace Common.Domain.Symbols.Quotes
{
    public static class SymbolQuoteSourceExtensions
    {
        /// <summary>
        /// The positions' P&amp;L at the quotes and the margin they use (their entry value over the leverage), in the currency;
        /// positions whose amounts cannot be converted yet count as nothing.
        /// </summary>
        public static (decimal Profit, decimal Margin) ProfitAndMargin(this ISymbolQuoteSource quoteSource, IEnumerable<TradePosition> positions,
            decimal leverage, string currency)
        {
            decimal profit = 0m;
            decimal margin = 0m;
            foreach (TradePosition position in positions)
            {
                if (quoteSource.TryGetQuotes(position.Symbol.Name, out Quote bid, out Quote ask)
                    && quoteSource.TryGetRate(position.Symbol.QuoteAsset?.Name, currency, out decimal rate))
                {
                    profit += position.ProfitAt(bid.Price, ask.Price) * rate;
                    margin += position.Volume * position.EntryPrice / Math.Max(1m, leverage) * rate;
                }
            }

            return (profit, margin);
        }

        /// <summary>
        /// What one unit of the currency is worth in the other: by the bid of the symbol quoting it in the other currency,
        /// else by the inverse ask of the symbol quoting the other currency in it; false while no such symbol has prices.
        /// </summary>
        public static bool TryGetRate(this ISymbolQuoteSource quoteSource, string fromCurrency, string toCurrency, out decimal rate)
        {
            rate = 1m;
            if (string.Equals(fromCurrency, toCurrency, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (quoteSource.TryGetQuotes(fromCurrency + toCurrency, out Quote bid, out _))
            {
                rate = bid.Price;
                return true;
            }

            if (quoteSource.TryGetQuotes(toCurrency + fromCurrency, out _, out Quote ask) && ask.Price > 0m)
            {
                rate = 1m / ask.Price;
                return true;
            }

            return false;
        }
    }
}
