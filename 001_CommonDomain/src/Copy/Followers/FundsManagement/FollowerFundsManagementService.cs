/*
 * Handles adding funds, removing funds and fee calculation for a follower's investment by sending
 * requests through the funds management request service. This service mirrors that request
 * service's readiness through its base class. Removing funds first checks whether the withdrawal
 * would bring equity to or below the follower's equity stop loss threshold. If so, it sets the
 * threshold to null before sending the withdrawal.
 */
namespace Common.Domain.Copy.Followers.FundsManagement
{
    using System.Threading.Tasks;
    using Application.Ready;
    using Core.Container.Attributes;
    using Copy.Followers.Equity;
    using Copy.Followers.FundsManagement.EquityStopLoss;
    using Core.Framework.Extension.Cancellation;
    using Extensions;

    [Export(
        InstanceKind.Singleton,
        new[] { typeof(IFollowerFundsManagementService) })]
    public class FollowerFundsManagementService : ReadyStatusWrapper, IFollowerFundsManagementService
    {
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly IFollowerFundsManagementRequestService _followerFundsManagementRequestService;
        private readonly ISetEquityStopLossService _setEquityStopLossService;

        public FollowerFundsManagementService(
            IFollowerFundsManagementRequestService followerFundsManagementRequestService,
            ISetEquityStopLossService setEquityStopLossService,
            IFollowerEquityProvider followerEquityProvider)
            : base(followerFundsManagementRequestService)
        {
            _followerFundsManagementRequestService = followerFundsManagementRequestService;
            _setEquityStopLossService = setEquityStopLossService;
            _followerEquityProvider = followerEquityProvider;
        }

        public async Task<bool> CalculateEquityStopLossDeactivationRequiredAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            // Null and zero thresholds are both treated as no stop loss, so no deactivation is
            // needed.
            if ((follower.EquityStopLossThreshold ?? 0) == 0)
            {
                return false;
            }

            decimal? followerEquity = await _followerEquityProvider.GetFollowerEquityAsync(follower, cancellationToken);
            if (followerEquity == null)
            {
                // Unknown equity counts as no deactivation needed, so the withdrawal goes ahead
                // with the threshold kept.
                return false;
            }

            decimal? equityAfterRemove = followerEquity - amount;

            // Example: equity 1000, threshold 800 and amount 250 give 750, which is at or below
            // 800, so the result is true; an amount of 150 gives 850, so the result is false.
            return equityAfterRemove <= follower.EquityStopLossThreshold;
        }

        public async Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            DepositInvestmentResult result = await _followerFundsManagementRequestService.SendAddFundsRequestAsync(follower, amount, cancellationToken);

            return result;
        }

        public async Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            if (await CalculateEquityStopLossDeactivationRequiredAsync(follower, amount, cancellationToken))
            {
                // Waits for the stop loss service before using it. Passing null sets the threshold
                // to null, and its result is not checked, so the withdrawal is sent either way.
                await _setEquityStopLossService.ReadyAsync(cancellationToken);

                await _setEquityStopLossService.SetAsync(null, follower, cancellationToken);
            }

            WithdrawInvestmentResult result = await _followerFundsManagementRequestService.SendRemoveFundsRequestAsync(follower, amount, cancellationToken);

            return result;
        }

        public Task<(decimal Performance, decimal Management)?> CalculateFeesAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            return _followerFundsManagementRequestService.SendFeesRequestAsync(follower, amount, cancellationToken);
        }
    }
}
