/*
 * The bare server requests behind starting, stopping and restarting a copying, with readiness
 * exposed so callers can wait until it is ready.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    /// <summary>
    /// Sends the copying requests to the copy trading service.
    /// </summary>
    public interface ICopyingManagementRequestService : IReadyStatusProvider
    {
        /// <summary>
        /// Succeeds with the new follower's id, or fails with the server's error.
        /// </summary>
        Task<StartCopyingResult> SendStartCopyingAsync(IStrategyProvider strategyProvider, ICIdTraderAccount cIdTraderAccount, decimal deposit,
            decimal equityStopLoss, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// True only when the server accepted the stop.
        /// </summary>
        Task<bool> SendStopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);

        Task<RestartCopyingResult> SendRestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal deposit, decimal equityStopLoss,
            IPublicCancellationToken cancellationToken);
    }
}
