using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols.TradeStatistics
{
    /// <summary>
    /// The trade statistics of symbols, kept on the device between loads.
    /// </summary>
    public interface ISymbolTradeStatisticsRepository
    {
        /// <summary>
        /// The statistics last loaded for the symbol (on this or an earlier run); null when none were.
        /// </summary>
        SymbolTradeStatistics GetCached(string symbolName);

        /// <summary>
        /// Loads the symbol's statistics from the server and keeps them; the cached ones when the server cannot be asked or
        /// refuses.
        /// </summary>
        Task<SymbolTradeStatistics> LoadAsync(string symbolName, IPublicCancellationToken cancellationToken);
    }
}
