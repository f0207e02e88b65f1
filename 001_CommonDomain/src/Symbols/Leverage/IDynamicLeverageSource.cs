using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols.Leverage
{
    /// <summary>
    /// The dynamic leverage of a symbol from the server.
    /// </summary>
    public interface IDynamicLeverageSource
    {
        /// <summary>
        /// The symbol's tiers by volume, lowest first; empty when the server cannot be asked or refuses.
        /// </summary>
        Task<IReadOnlyList<DynamicLeverageTier>> GetTiersAsync(string symbolName, IPublicCancellationToken cancellationToken);
    }
}
