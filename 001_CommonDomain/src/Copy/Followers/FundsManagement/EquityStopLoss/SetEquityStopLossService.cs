/*
 * Sends a SetEquityStopLoss request for one copying and turns the reply into a
 * SetEquityThresholdResult. The base class takes the ready status from the connection. On success
 * the service waits for the follower repository to reload before building the result, so the
 * repository already shows the new state when the caller gets the answer.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    /// <summary>
    /// Sets or clears a copying's equity stop loss on the copy trading service, then reloads the copyings.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ISetEquityStopLossService))]
    public class SetEquityStopLossService : ReadyStatusWrapper, ISetEquityStopLossService
    {
        private readonly CopyTradingConnection _connection;
        private readonly FollowerRepository _followerRepository;

        public SetEquityStopLossService(CopyTradingConnection connection, FollowerRepository followerRepository)
            : base(connection)
        {
            _connection = connection;
            _followerRepository = followerRepository;
        }

        public async Task<SetEquityThresholdResult> SetAsync(decimal? equityThreshold, IFollower follower, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("SetEquityStopLoss", new { followerId = follower.Id, equityStopLoss = equityThreshold }, cancellationToken);
            if (!result.Succeed)
            {
                // The server's error code is matched by name against SetEquityThresholdResultCode.
                // A missing or unknown code becomes Failed, and the copying's current threshold is
                // returned unchanged.
                return new SetEquityThresholdResult(
                    Enum.TryParse(result.Error?.ErrorCode, out SetEquityThresholdResultCode code) ? code : SetEquityThresholdResultCode.Failed,
                    follower.EquityStopLossThreshold);
            }

            // The reload runs only after a successful request. A failed request leaves the
            // repository as it was.
            await _followerRepository.ReloadAsync();
            JsonElement threshold = result.Response.GetProperty("equityStopLoss");
            // A numeric equityStopLoss is returned as the new threshold. A null or any non-number
            // kind gives a null threshold.
            return new SetEquityThresholdResult(SetEquityThresholdResultCode.Success, threshold.ValueKind == JsonValueKind.Number ? threshold.GetDecimal() : (decimal?)null);
        }
    }
}
