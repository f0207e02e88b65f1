using System;
using System.Collections.Generic;
using Common.Domain.Trading;

namespace Common.Domain.Symbols.Quotes
{
    public static class SymbolQuoteSourceExtensions
    {
        /// <summary>
        /// The positions' P&amp;L at the quotes and the margin they use (their entry value over the leverage, at the entry's
        /// rate), in the currency; positions whose amounts cannot be converted yet count as nothing.
        /// </summary>
        public static (decimal Profit, decimal Margin) ProfitAndMargin(this ISymbolQuoteSource quoteSource, IEnumerable<TradePosition> positions,
            decimal leverage, string currency)
        {
            decimal profit = 0m;
            decimal margin = 0m;
            foreach (TradePosition position in positions)
            {
                if (quoteSource.TryGetQuotes(position.Symbol.Name, out Quote bid, out Quote ask)
                    && quoteSource.TryGetRate(position.Symbol.QuoteAsset?.Name, currency, out decimal rate, position.Symbol.BaseAsset?.Name)
                    && quoteSource.TryGetEntryRate(position.Symbol, position.EntryPrice, currency, out decimal entryRate))
                {
                    profit += position.ProfitAt(bid.Price, ask.Price) * rate;
                    margin += position.Volume * position.EntryPrice / Math.Max(1m, leverage) * entryRate;
                }
            }

            return (profit, margin);
        }

        /// <summary>
        /// What one unit of the symbol's quote currency was worth in the currency at the entry price: through the symbol's
        /// base currency at that price unless the quote currency is the currency, so what an entry sets stays put while quotes
        /// move (4,000 USDJPY at 1:100 takes 40.00 USD); else at the quotes; false while no symbol converts it.
        /// </summary>
        public static bool TryGetEntryRate(this ISymbolQuoteSource quoteSource, ISymbol symbol, decimal entryPrice, string currency, out decimal rate)
        {
            if (!string.Equals(symbol.QuoteAsset?.Name, currency, StringComparison.OrdinalIgnoreCase) && entryPrice > 0m
                && quoteSource.TryGetRate(symbol.BaseAsset?.Name, currency, out rate))
            {
                rate /= entryPrice;
                return true;
            }

            return quoteSource.TryGetRate(symbol.QuoteAsset?.Name, currency, out rate);
        }

        /// <summary>
        /// What one unit of the currency is worth in the other: by the bid of the symbol quoting it in the other currency,
        /// else by the inverse ask of the symbol quoting the other currency in it, else through <paramref name="throughCurrency"/>
        /// (a currency a symbol pairs with each: yen reach euros through dollars); false while no such symbols have prices.
        /// </summary>
        public static bool TryGetRate(this ISymbolQuoteSource quoteSource, string fromCurrency, string toCurrency, out decimal rate,
            string throughCurrency = null)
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

            if (throughCurrency != null && quoteSource.TryGetRate(fromCurrency, throughCurrency, out decimal toThrough)
                && quoteSource.TryGetRate(throughCurrency, toCurrency, out decimal fromThrough))
            {
                rate = toThrough * fromThrough;
                return true;
            }

            return false;
        }
    }
}
