/*
 * Rebuilds the order book rows on each update. Bids are ordered highest price first and asks
 * lowest price first, so row i pairs the i-th best level of each side. The shorter side is padded
 * with the shared empty quote. Every level is scaled against the largest volume across both sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>
    /// The order book as rows: best bid beside best ask, then the next levels; each volume is
    /// measured against the largest volume of the book.
    /// </summary>
    public sealed class MarketDepthCollectionViewModel : ViewModelBase
    {
        private readonly UIThreadCollection<IMarketDepthItemViewModel> _items = new UIThreadCollection<IMarketDepthItemViewModel>();

        public IUIThreadCollection<IMarketDepthItemViewModel> UIThreadCollection => _items;

        public bool IsEmpty => _items.Count == 0;

        public void Update(IEnumerable<DepthQuote> bids, IEnumerable<DepthQuote> asks, DigitsInfo digitsInfo)
        {
            DepthQuote[] bidLevels = bids.OrderByDescending(q => q.Price).ToArray();
            DepthQuote[] askLevels = asks.OrderBy(q => q.Price).ToArray();
            // DefaultIfEmpty keeps Max from throwing on an empty book, and the resulting 0 means
            // no ratio is made.
            decimal max = bidLevels.Concat(askLevels).Select(q => q.Volume).DefaultIfEmpty(0m).Max();
            _items.Clear();
            // Example: three bids and one ask give three rows, the last two with an empty ask.
            for (int i = 0; i < Math.Max(bidLevels.Length, askLevels.Length); i++)
            {
                _items.Add(new MarketDepthItemViewModel(Side(bidLevels, i, max, digitsInfo), Side(askLevels, i, max, digitsInfo)));
            }

            // Raised after rebuilding, since Clear and Add can change the count.
            RaisePropertyChanged(nameof(IsEmpty));
        }

        private static IMarketDepthQuoteViewModel Side(DepthQuote[] levels, int index, decimal max, DigitsInfo digitsInfo)
        {
            return index < levels.Length
                ? new MarketDepthQuoteViewModel(new Quote(levels[index].Price, digitsInfo), levels[index].Volume, max)
                : MarketDepthQuoteViewModel.Empty;
        }
    }
}
