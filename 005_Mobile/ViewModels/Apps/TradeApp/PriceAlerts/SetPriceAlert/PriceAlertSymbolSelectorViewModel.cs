/*
 * Holds the sorted symbol items and the chosen one, and reads the chosen symbol's bid and ask from
 * the quote source on demand rather than storing them. A change of choice raises
 * SelectedSymbolChanged for the form, while quote updates for the chosen symbol only refresh the
 * quote text. Dispose detaches from the quote source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// Offers the account's symbols; follows the prices of the chosen one.
    /// </summary>
    public sealed class PriceAlertSymbolSelectorViewModel : ViewModelBase, IPriceAlertSymbolSelectorViewModel, IDisposable
    {
        private readonly ISymbolQuoteSource _quoteSource;
        private IReadOnlyList<SymbolSelectorItemViewModel> _symbols = Array.Empty<SymbolSelectorItemViewModel>();
        private SymbolSelectorItemViewModel _selectedSymbol;

        public PriceAlertSymbolSelectorViewModel(ISymbolQuoteSource quoteSource)
        {
            _quoteSource = quoteSource;
            _quoteSource.QuotesChanged += OnQuotesChanged;
        }

        public event Action SelectedSymbolChanged;

        public IEnumerable Symbols => _symbols;

        public object SelectedSymbol
        {
            get => _selectedSymbol;
            set
            {
                // Anything but a selector item, null included, is ignored, and choosing the same
                // item again raises nothing.
                if (value is SymbolSelectorItemViewModel item && SetProperty(ref _selectedSymbol, item))
                {
                    RaisePropertyChanged(nameof(SelectedSymbolQuotes));
                    SelectedSymbolChanged?.Invoke();
                }
            }
        }

        public ISymbol Symbol => _selectedSymbol?.Symbol;

        /// <summary>
        /// Example: with quotes, the text is the formatted bid, a slash and the formatted ask;
        /// without a symbol or quotes, it is "- / -".
        /// </summary>
        public string SelectedSymbolQuotes => TryGetQuotes(out Quote bid, out Quote ask)
            ? $"{bid.GetFormattedPrice()} / {ask.GetFormattedPrice()}"
            : "- / -";

        public bool TryGetQuotes(out Quote bid, out Quote ask)
        {
            // The outs are defaulted first because the source is not asked when no symbol is
            // chosen.
            bid = default;
            ask = default;
            return Symbol != null && _quoteSource.TryGetQuotes(Symbol.Name, out bid, out ask);
        }

        /// <summary>
        /// Offers the symbols sorted by name and chooses the given one, else the first.
        /// </summary>
        public void SetSymbols(IEnumerable<ISymbol> symbols, string selectedSymbolName)
        {
            _symbols = symbols.OrderBy(s => s.Name, StringComparer.OrdinalIgnoreCase)
                .Select(s => new SymbolSelectorItemViewModel(s))
                .ToArray();
            RaisePropertyChanged(nameof(Symbols));
            // An unknown or null name falls back to the first symbol. An empty list keeps the
            // previous choice, since the setter ignores null.
            SelectedSymbol = _symbols.FirstOrDefault(s => s.Symbol.Name == selectedSymbolName) ?? _symbols.FirstOrDefault();
        }

        public void Dispose()
        {
            _quoteSource.QuotesChanged -= OnQuotesChanged;
        }

        private void OnQuotesChanged(string symbolName)
        {
            if (symbolName == Symbol?.Name)
            {
                RaisePropertyChanged(nameof(SelectedSymbolQuotes));
            }
        }
    }
}
