using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Tutorial
{
    /// <summary>
    /// The symbol the tutorial points at in the watchlist; null when there is none.
    /// </summary>
    public interface ISymbolForTutorialFromConfigurationProvider
    {
        Task<ISymbol> Get(IPublicCancellationToken cancellationToken);
    }
}
