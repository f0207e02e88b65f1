using System;

namespace Common.Domain.Symbols.Quotes
{
    public static class SymbolQuoteSourceExtensions
    {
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
