/*
 * Caches one statistics object per symbol name, creating it on first request from the shared quote
 * and trend bar sources. Get runs under a lock on the dictionary, so concurrent first requests for
 * the same symbol still end up with a single instance.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// One <see cref="SymbolDailyStatistics"/> per symbol for the app's run, so every screen shows the same day's range and change.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(SymbolDailyStatisticsRepository))]
    public sealed class SymbolDailyStatisticsRepository
    {
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ITrendBarSource _trendBarSource;
        private readonly Dictionary<string, SymbolDailyStatistics> _statistics = new Dictionary<string, SymbolDailyStatistics>();

        public SymbolDailyStatisticsRepository(ISymbolQuoteSource quoteSource, ITrendBarSource trendBarSource)
        {
            _quoteSource = quoteSource;
            _trendBarSource = trendBarSource;
        }

        public SymbolDailyStatistics Get(ISymbol symbol)
        {
            lock (_statistics)
            {
                // Keyed by name, so two symbol objects with the same name share an entry; entries
                // are never removed.
                if (!_statistics.TryGetValue(symbol.Name, out SymbolDailyStatistics statistics))
                {
                    _statistics[symbol.Name] = statistics = new SymbolDailyStatistics(symbol, _quoteSource, _trendBarSource);
                }

                return statistics;
            }
        }
    }
}
