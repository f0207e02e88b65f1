using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.TrendBars
{
    /// <summary>
    /// The bars of a symbol from the server.
    /// </summary>
    public interface ITrendBarSource
    {
        /// <summary>
        /// The last <paramref name="count"/> bars of <paramref name="periodMinutes"/> minutes (opened before <paramref name="to"/> when
        /// given), oldest first; empty when the server cannot be asked or refuses, or has no older bars.
        /// </summary>
        Task<IReadOnlyList<TrendBar>> GetTrendBarsAsync(string symbolName, int periodMinutes, int count, IPublicCancellationToken cancellationToken, DateTime? to = null);
    }
}
