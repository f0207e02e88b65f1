/*
 * Turns starting, stopping and restarting a copying into requests on CopyTradingConnection, which
 * adds the auth token, and maps each reply to a result. Readiness is the connection's own, passed
 * through ReadyStatusWrapper. A timeout or a lost connection comes back as a failed result, while
 * a caller's cancellation propagates as an exception.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    /// <summary>
    /// Starts, stops and restarts copyings on the copy trading service; ready while the user is signed in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICopyingManagementRequestService))]
    public class CopyingManagementRequestService : ReadyStatusWrapper, ICopyingManagementRequestService
    {
        private readonly CopyTradingConnection _connection;

        public CopyingManagementRequestService(CopyTradingConnection connection)
            : base(connection)
        {
            _connection = connection;
        }

        public async Task<StartCopyingResult> SendStartCopyingAsync(IStrategyProvider strategyProvider, ICIdTraderAccount cIdTraderAccount, decimal deposit,
            decimal equityStopLoss, IPublicCancellationToken cancellationToken)
        {
            // The account is sent as accountId, using its CtidTraderAccountId; deposit and
            // equityStopLoss go unchanged as JSON numbers.
            RequestResult<JsonElement> result = await _connection.SendAsync("StartCopying",
                new { strategyProviderId = strategyProvider.Id, accountId = cIdTraderAccount.CtidTraderAccountId, deposit, equityStopLoss }, cancellationToken);
            // On success the reply payload must hold an integer followerId, e.g. {"followerId":42}
            // gives StartCopyingResult(42); on failure the server's error is passed on.
            return result.Succeed ? new StartCopyingResult(result.Response.GetProperty("followerId").GetInt64()) : new StartCopyingResult(result.Error);
        }

        public async Task<bool> SendStopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("StopCopying", new { followerId = follower.Id }, cancellationToken);
            // Any failure, a timeout included, collapses to false, and the error itself is
            // dropped.
            return result.Succeed;
        }

        public async Task<RestartCopyingResult> SendRestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal deposit, decimal equityStopLoss,
            IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("RestartCopying",
                new { followerId = follower.Id, accountId = cIdTraderAccount.CtidTraderAccountId, deposit, equityStopLoss }, cancellationToken);
            // A successful reply carries nothing else that is needed, so the shared Success result
            // is returned.
            return result.Succeed ? RestartCopyingResult.Success : new RestartCopyingResult(result.Error);
        }
    }
}
