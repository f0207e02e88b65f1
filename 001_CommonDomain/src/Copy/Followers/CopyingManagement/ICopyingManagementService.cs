/*
 * Copying operations offered to callers, parallel to ICopyingManagementRequestService.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    public interface ICopyingManagementService
    {
        /// <summary>
        /// Mind the order: deposit and the equity stop loss come before the account here, unlike in
        /// ICopyingManagementRequestService.
        /// </summary>
        Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal deposit, decimal equityStopLossValue,
            ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Returns whether stopping succeeded.
        /// </summary>
        Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);

        /// <summary>Starts the stopped copying again from the account with the deposit.</summary>
        Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal deposit, decimal equityStopLoss,
            IPublicCancellationToken cancellationToken);
    }
}
