/*
 * Fetches a copying's history with a GetFollowerHistory request on every call and keeps nothing
 * between calls. The reply's points and deals arrays are deserialized with the connection's shared
 * JSON options.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy.StrategyProviders.Trading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Performance
{
    /// <summary>
    /// Asks the copy trading service for a copying's history (its equity over time and its deals) each time.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IFollowerPerformanceRepository))]
    public class FollowerPerformanceRepository : IFollowerPerformanceRepository
    {
        private readonly CopyTradingConnection _connection;

        public FollowerPerformanceRepository(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public async Task<FollowerPerformance> GetPerformanceAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetFollowerHistory", new { followerId = follower.Id }, cancellationToken);
            if (!result.Succeed)
            {
                // A failed request gives null rather than an empty performance, so callers check
                // for null.
                return null;
            }

            return new FollowerPerformance(result.Response.GetProperty("points").Deserialize<FollowerEquityPoint[]>(CopyTradingConnection.Options),
                result.Response.GetProperty("deals").Deserialize<StrategyProviderDeal[]>(CopyTradingConnection.Options));
        }
    }
}
