/*
 * Restricts the blotter filter's TradingCentralAlias values, AutochartistAlias values and asset
 * names to what the watchlist symbols use, and submits them as a partial filter update. It first
 * asks the lazy alias repository to load, then waits for the symbols and for every dependency to
 * be ready. Aliases are kept only when they appear both on a watchlist symbol and in the alias
 * repository, and asset names come from the symbols' base and quote assets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Aliases;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Blotter.Filter.Update
{
    [Export(typeof(IUpdateSymbolsInBlotterFilterService))]
    public class UpdateSymbolsInBlotterFilterService
        : IUpdateSymbolsInBlotterFilterService
    {
        public UpdateSymbolsInBlotterFilterService(
            IBlotterFilterRepository filterRepository,
            IBlotterFilterPartialUpdateService blotterFilterPartialUpdateService,
            IAllWatchlistSymbolRepository allWatchlistSymbolRepository,
            ILazySymbolAliasesRepository lazySymbolAliasesRepository)
        {
            _filterRepository = filterRepository;
            _blotterFilterPartialUpdateService = blotterFilterPartialUpdateService;
            _allWatchlistSymbolRepository = allWatchlistSymbolRepository;
            _lazySymbolAliasesRepository = lazySymbolAliasesRepository;
        }

        public async Task<bool> UpdateSymbolsAsync(
            IPublicCancellationToken cancellationToken)
        {
            // Loading is requested before the wait below, which includes this repository's
            // readiness.
            _lazySymbolAliasesRepository.LoadSymbolAliasesIfNeeded();
            var getLimitedSymbolsTask = _allWatchlistSymbolRepository.TryGetSymbolsAsync(
                cancellationToken);

            await Task.WhenAll(
                getLimitedSymbolsTask,
                _filterRepository.ReadyAsync(cancellationToken),
                _blotterFilterPartialUpdateService.ReadyAsync(cancellationToken),
                _lazySymbolAliasesRepository.ReadyAsync(cancellationToken));

            // The task has already finished inside WhenAll, so this await only reads its result.
            var symbols = await getLimitedSymbolsTask;

            // Intersect returns the distinct values found in both sequences. For example, symbol
            // aliases {X, Y, Y} and repository aliases {Y, Z} give {Y}.
            var tradingCentralAliases = SelectNonEmptyValues(
                    symbols,
                    s => s.TradingCentralAlias)
                .Intersect(
                    SelectNonEmptyValues(_lazySymbolAliasesRepository.Items, s => s.TradingCentralAlias))
                .ToArray();

            var autochartistAliases = SelectNonEmptyValues(
                    symbols,
                    s => s.AutochartistAlias)
                .Intersect(
                    SelectNonEmptyValues(_lazySymbolAliasesRepository.Items, s => s.AutochartistAlias))
                .ToArray();

            var assetNames = SelectAssetNames(symbols);

            // Only these three fields are set. The others stay null, which ToFilter treats as
            // keeping the current values, so the account lists and excluded types are untouched.
            var request = new PartialUpdateFilterRequest(
                tradingCentralAliases: tradingCentralAliases,
                autochartistAliases: autochartistAliases,
                assetNames: assetNames);

            return await _blotterFilterPartialUpdateService.UpdateFilterAsync(request, cancellationToken);
        }

        /// <summary>
        /// Collects the base and quote asset names of every symbol, drops names for which HasChars
        /// is false and removes duplicates. An asset shared by several symbols therefore appears
        /// once.
        /// </summary>
        private static string[] SelectAssetNames(IReadOnlyCollection<ISymbol> symbols)
        {
            var baseNames = symbols.Select(s => s.BaseAsset.Name);
            var quoteNames = symbols.Select(s => s.QuoteAsset.Name);

            return baseNames
                .Concat(quoteNames)
                .Where(name => name.HasChars())
                .Distinct()
                .ToArray();
        }

        /// <summary>
        /// Lazily projects each item through aliasGetter and keeps the values for which HasChars is
        /// true. Nothing runs until the caller enumerates the result.
        /// </summary>
        private static IEnumerable<string> SelectNonEmptyValues<T>(
            IEnumerable<T> symbols,
            System.Func<T, string> aliasGetter)
        {
            return symbols.Select(aliasGetter).Where(a => a.HasChars());
        }

        private readonly IAllWatchlistSymbolRepository _allWatchlistSymbolRepository;
        private readonly IBlotterFilterPartialUpdateService _blotterFilterPartialUpdateService;
        private readonly IBlotterFilterRepository _filterRepository;
        private readonly ILazySymbolAliasesRepository _lazySymbolAliasesRepository;
    }
}
