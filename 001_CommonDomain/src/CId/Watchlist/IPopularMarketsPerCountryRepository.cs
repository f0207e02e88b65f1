using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Provides list of popular markets for current user country
    /// </summary>
    public interface IPopularMarketsPerCountryRepository : IReadyStatusProvider, IDisposable
    {
        /// <summary>
        /// Gets symbol names of popular markets
        /// </summary>
        /// <returns></returns>
        string[] GetSymbolNames();
    }
}
