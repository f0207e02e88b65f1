using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface ISetEquityStopLossService : IReadyStatusProvider
    {
        /// <summary>
        /// A null threshold switches the equity floor off.
        /// </summary>
        Task<SetEquityThresholdResult> SetAsync(decimal? equityThreshold, IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
