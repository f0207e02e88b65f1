/*
 * Fetches a strategy's trading data on every call, with no caching. It sends GetStrategyTrading
 * with the strategy id over the copy trading connection and deserializes the whole response into
 * one object.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders.Trading
{
    /// <summary>
    /// Asks the copy trading service for a strategy's positions and deals each time.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IStrategyProviderTradingRepository))]
    public class StrategyProviderTradingRepository : IStrategyProviderTradingRepository
    {
        private readonly CopyTradingConnection _connection;

        public StrategyProviderTradingRepository(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public async Task<StrategyProviderTrading> GetTradingAsync(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetStrategyTrading", new { strategyProviderId = strategyProvider.Id }, cancellationToken);
            // Returns null when the request fails, so callers must check the result before use.
            return result.Succeed ? result.Response.Deserialize<StrategyProviderTrading>(CopyTradingConnection.Options) : null;
        }
    }
}
