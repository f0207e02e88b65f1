using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trading.Signals.Common
{
    /// <summary>
    /// The Trading Central targets of symbols from the server.
    /// </summary>
    public interface ITradingCentralTargetSource
    {
        /// <summary>
        /// The symbol's current target; null when the server cannot be asked or has none.
        /// </summary>
        Task<ITradingCentralTarget> GetTargetAsync(string symbolName, IPublicCancellationToken cancellationToken);
    }
}
