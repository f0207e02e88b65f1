using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// The strategies the copy trading service offers; ready once they are loaded.
    /// </summary>
    public interface IStrategyProviderRepository : IReadyStatusProvider
    {
        IReadOnlyList<IStrategyProvider> StrategyProviders { get; }

        /// <summary>
        /// Null when the service offers no such strategy.
        /// </summary>
        IStrategyProvider Find(long id);
    }
}
