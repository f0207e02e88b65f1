/*
 * Picks the tutorial symbol by asking the all-watchlist symbol repository for its symbols and
 * taking the first one. It returns null when the repository returns null or an empty sequence.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Tutorial
{
    /// <summary>
    /// The first symbol the broker's watchlist lists, the one the watchlist shows at its top.
    /// </summary>
    [Export(typeof(ISymbolForTutorialFromConfigurationProvider))]
    public sealed class SymbolForTutorialFromConfigurationProvider : ISymbolForTutorialFromConfigurationProvider
    {
        private readonly IAllWatchlistSymbolRepository _symbolRepository;

        public SymbolForTutorialFromConfigurationProvider(IAllWatchlistSymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public async Task<ISymbol> Get(IPublicCancellationToken cancellationToken)
        {
            var symbols = await _symbolRepository.TryGetSymbolsAsync(cancellationToken);
            return symbols?.FirstOrDefault();
        }
    }
}
