using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trading.Signals.Bbsp
{
    /// <summary>
    /// The BBSP targets of symbols from the server.
    /// </summary>
    public interface IBbspTargetSource
    {
        /// <summary>
        /// The symbol's current target; null when the server cannot be asked or has none.
        /// </summary>
        Task<BbspTarget> GetTargetAsync(string symbolName, IPublicCancellationToken cancellationToken);
    }
}
