/*
 * Caches the rate between two assets fixed at construction and re-reads it on every quote change.
 * Listeners are notified only when the value differs. Dispose detaches from the quote source.
 */
using Common.Domain.Application.Events;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Exchangers.Defer
{
    /// <summary>
    /// Converts amounts at the rate the quotes give between the two assets (see
    /// <see cref="SymbolQuoteSourceExtensions.TryGetRate"/>); tells its listeners each time that rate changes.
    /// </summary>
    public sealed class DeferExchanger : IDeferExchanger
    {
        private readonly Event<IDeferExchangerChangedListener> _changedEvent = new Event<IDeferExchangerChangedListener>();
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly string _fromAsset;
        private readonly string _toAsset;
        private decimal? _rate;

        public DeferExchanger(ISymbolQuoteSource quoteSource, IAsset fromAsset, IAsset toAsset)
        {
            _quoteSource = quoteSource;
            // Only the names are kept, since the rate lookup is by name.
            _fromAsset = fromAsset.Name;
            _toAsset = toAsset.Name;
            _rate = ReadRate();
            _quoteSource.QuotesChanged += OnQuotesChanged;
        }

        public bool CanExchange => _rate.HasValue;

        public IEvent<IDeferExchangerChangedListener> ChangedEvent => _changedEvent;

        public decimal Exchange(decimal amount)
        {
            // Precondition: CanExchange must be true, because with no rate, reading Value throws
            // InvalidOperationException. With a rate of 1.25, an amount of 100 gives 125.
            return amount * _rate.Value;
        }

        public void Dispose()
        {
            _quoteSource.QuotesChanged -= OnQuotesChanged;
        }

        private decimal? ReadRate()
        {
            return _quoteSource.TryGetRate(_fromAsset, _toAsset, out decimal rate) ? rate : (decimal?)null;
        }

        private void OnQuotesChanged(string symbolName)
        {
            // The changed symbol is not checked: any quote change re-reads the rate. Only a
            // different value notifies listeners, including a switch to or from having no rate.
            decimal? rate = ReadRate();
            if (rate != _rate)
            {
                _rate = rate;
                _changedEvent.ForEachListener(l => l.OnDeferExchangerChanged(this));
            }
        }
    }
}
