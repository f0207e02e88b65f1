/*
 * Fetches a symbol's leverage tiers from the server on demand, with no caching. A connection that
 * is not ready, or a request that fails, yields an empty list.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols.Leverage
{
    [Export(InstanceKind.SingleInstance, typeof(IDynamicLeverageSource))]
    public sealed class DynamicLeverageSource : IDynamicLeverageSource
    {
        private readonly CopyTradingConnection _connection;

        public DynamicLeverageSource(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public async Task<IReadOnlyList<DynamicLeverageTier>> GetTiersAsync(string symbolName, IPublicCancellationToken cancellationToken)
        {
            var tiers = new List<DynamicLeverageTier>();
            // Returns before sending when not connected, so callers cannot tell this case from a
            // symbol that has no tiers.
            if (!_connection.IsReady)
            {
                return tiers;
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetDynamicLeverage", new { symbolName }, cancellationToken);
            if (!result.Succeed)
            {
                return tiers;
            }

            foreach (JsonElement tier in result.Response.GetProperty("tiers").EnumerateArray())
            {
                JsonElement volume = tier.GetProperty("volume");
                // A tier's volume becomes null whenever its JSON value is not a number, such as
                // JSON null. The leverage must be an integer or GetInt32 throws. Tiers keep the
                // server's order.
                tiers.Add(new DynamicLeverageTier(volume.ValueKind == JsonValueKind.Number ? volume.GetInt64() : (long?)null, tier.GetProperty("leverage").GetInt32()));
            }

            return tiers;
        }
    }
}
