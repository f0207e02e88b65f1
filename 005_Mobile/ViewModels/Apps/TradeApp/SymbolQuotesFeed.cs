/*
 * Subscribes to the quote source for one symbol and fills the quotes at once. Changed fires after
 * each update for that symbol that has both quotes available.
 */
using System;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp
{
    /// <summary>
    /// Keeps a symbol's quotes view model up to date from the quote source until disposed.
    /// </summary>
    public sealed class SymbolQuotesFeed : IDisposable
    {
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly string _symbolName;

        public SymbolQuotesFeed(ISymbolQuoteSource quoteSource, string symbolName)
        {
            _quoteSource = quoteSource;
            _symbolName = symbolName;
            _quoteSource.QuotesChanged += OnQuotesChanged;
            // The Quotes initializer has already run, so this first call can update it. Changed
            // has no subscribers yet, so this first fill is never announced.
            OnQuotesChanged(symbolName);
        }

        public SymbolQuotesViewModel Quotes { get; } = new SymbolQuotesViewModel();

        public event Action Changed;

        public void Dispose()
        {
            _quoteSource.QuotesChanged -= OnQuotesChanged;
        }

        private void OnQuotesChanged(string symbolName)
        {
            if (symbolName == _symbolName && _quoteSource.TryGetQuotes(symbolName, out Quote bid, out Quote ask))
            {
                Quotes.Update(bid, ask);
                Changed?.Invoke();
            }
        }
    }
}
