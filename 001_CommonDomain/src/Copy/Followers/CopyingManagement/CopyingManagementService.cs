/*
 * Runs the start, stop and restart copying requests and announces each success. Every method first
 * waits until the request service reports ready, then sends the request through it. Only when the
 * server result succeeds does it raise the matching event on the shared event source; a failed
 * result is returned unchanged with no event. Callers see the server outcome directly, while other
 * components learn of changes only through the events.
 */
namespace Common.Domain.Copy.Followers.CopyingManagement
{
    using System.Threading.Tasks;
    using Common.Domain.CId.Account;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using Extensions;
    using Followers;
    using RestartCopying;
    using StartCopying;
    using StrategyProviders;

    [Export(
        InstanceKind.Singleton,
        new[] { typeof(ICopyingManagementService) })]
    public class CopyingManagementService : ICopyingManagementService
    {
        private readonly ICopyingManagementEventSource _copyingManagementEventSource;
        private readonly ICopyingManagementRequestService _copyingManagementRequestService;

        public CopyingManagementService(
            ICopyingManagementRequestService copyingManagementRequestService,
            ICopyingManagementEventSource copyingManagementEventSource)
        {
            _copyingManagementRequestService = copyingManagementRequestService;
            _copyingManagementEventSource = copyingManagementEventSource;
        }

        public async Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider,
            decimal deposit,
            decimal equityStopLossValue,
            ICIdTraderAccount cIdTraderAccount,
            IPublicCancellationToken cancellationToken)
        {
            // Waits, cancellably, until the request service is ready; each send in this class is
            // preceded by such a readiness wait.
            await Async.ReadyStatusAsyncAwaiter.ReadyAsync(cancellationToken, _copyingManagementRequestService);

            StartCopyingResult result = await _copyingManagementRequestService.SendStartCopyingAsync(strategyProvider, cIdTraderAccount, deposit, equityStopLossValue, cancellationToken);
            if (result.Succeed)
            {
                // This method receives no follower, so the event carries the id that the server
                // assigned in the result, together with the deposit passed in.
                _copyingManagementEventSource.RaiseCopyingStarted(result.StrategyFollowerId, deposit);
            }

            return result;
        }

        public async Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            await _copyingManagementRequestService.ReadyAsync(cancellationToken);

            bool result = await _copyingManagementRequestService.SendStopCopyingAsync(follower, cancellationToken);
            if (result)
            {
                // Stop and restart identify the follower by the Id of the object passed in, not by
                // anything in the server reply.
                _copyingManagementEventSource.RaiseCopyingStopped(follower.Id);
            }

            return result;
        }

        public async Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower,
            ICIdTraderAccount cIdTraderAccount,
            decimal deposit,
            decimal equityStopLoss,
            IPublicCancellationToken cancellationToken)
        {
            await _copyingManagementRequestService.ReadyAsync(cancellationToken);

            RestartCopyingResult result = await _copyingManagementRequestService.SendRestartCopyingAsync(follower, cIdTraderAccount, deposit, equityStopLoss, cancellationToken);
            if (result.Succeed)
            {
                _copyingManagementEventSource.RaiseCopyingRestarted(follower.Id);
            }

            return result;
        }
    }
}
