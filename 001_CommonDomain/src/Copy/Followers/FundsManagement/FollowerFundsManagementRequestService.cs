/*
 * Wraps three copy trading requests for one copying: adding funds, removing funds and asking for
 * the fees an amount would bring. Adding and removing share ChangeFundsAsync. That method sends
 * one ChangeCopyingFunds request with a signed amount and, only on success, waits for the follower
 * repository to reload before returning. The fee query changes nothing and triggers no reload. The
 * base class takes the ready status from the connection.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    /// <summary>
    /// Moves money between a copying and its parent account on the copy trading service, then reloads the copyings.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IFollowerFundsManagementRequestService))]
    public class FollowerFundsManagementRequestService : ReadyStatusWrapper, IFollowerFundsManagementRequestService
    {
        private readonly CopyTradingConnection _connection;
        private readonly FollowerRepository _followerRepository;

        public FollowerFundsManagementRequestService(CopyTradingConnection connection, FollowerRepository followerRepository)
            : base(connection)
        {
            _connection = connection;
            _followerRepository = followerRepository;
        }

        public async Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await ChangeFundsAsync(follower, amount, cancellationToken);
            return result.Succeed ? new DepositInvestmentResult() : new DepositInvestmentResult(result.Error);
        }

        public async Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            // Removal is the same request with the amount negated. For example, withdrawing 250
            // sends -250.
            RequestResult<JsonElement> result = await ChangeFundsAsync(follower, -amount, cancellationToken);
            return result.Succeed ? new WithdrawInvestmentResult() : new WithdrawInvestmentResult(result.Error);
        }

        public async Task<(decimal Performance, decimal Management)?> SendFeesRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetCopyingFees", new { followerId = follower.Id, amount }, cancellationToken);
            // On success both fees are returned as a tuple. On any failure the result is null, and
            // the error is not passed on.
            return result.Succeed ? (result.Response.GetProperty("performanceFee").GetDecimal(), result.Response.GetProperty("managementFee").GetDecimal()) : null;
        }

        private async Task<RequestResult<JsonElement>> ChangeFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("ChangeCopyingFunds", new { followerId = follower.Id, amount }, cancellationToken);
            if (result.Succeed)
            {
                // The reload is awaited, so the copyings are already refreshed when the returned
                // task completes.
                await _followerRepository.ReloadAsync();
            }

            return result;
        }
    }
}
