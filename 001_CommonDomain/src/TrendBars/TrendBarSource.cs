/*
 * Loads trend bars for a symbol over the copy trading connection with a GetTrendBars request. The
 * request carries the period in minutes, the bar count and an optional end time. The reply's
 * trendBars array is turned into TrendBar values in the order the server sends them.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.TrendBars
{
    [Export(InstanceKind.SingleInstance, typeof(ITrendBarSource))]
    public sealed class TrendBarSource : ITrendBarSource
    {
        private readonly CopyTradingConnection _connection;

        public TrendBarSource(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public async Task<IReadOnlyList<TrendBar>> GetTrendBarsAsync(string symbolName, int periodMinutes, int count, IPublicCancellationToken cancellationToken, DateTime? to = null)
        {
            // An empty list, not null, is returned when the connection is not ready or the request
            // fails, so callers cannot tell those cases from a period with no bars.
            var bars = new List<TrendBar>();
            if (!_connection.IsReady)
            {
                return bars;
            }

            // new DateTimeOffset uses the kind of `to`, so Unspecified and Local values are read
            // in the machine's local zone before conversion to Unix milliseconds; a null `to` is
            // sent as null.
            RequestResult<JsonElement> result = await _connection.SendAsync("GetTrendBars", new { symbolName, periodMinutes, count, to = to == null ? (long?)null : new DateTimeOffset(to.Value).ToUnixTimeMilliseconds() }, cancellationToken);
            if (!result.Succeed)
            {
                return bars;
            }

            // A reply without a trendBars array, or a bar missing any field, throws and is not
            // caught here.
            foreach (JsonElement item in result.Response.GetProperty("trendBars").EnumerateArray())
            {
                var openTime = DateTimeOffset.FromUnixTimeMilliseconds(item.GetProperty("openTime").GetInt64()).UtcDateTime;
                bars.Add(new TrendBar(new DateTimeKey(openTime), item.GetProperty("open").GetDouble(), item.GetProperty("high").GetDouble(),
                                      item.GetProperty("low").GetDouble(), item.GetProperty("close").GetDouble(), item.GetProperty("volume").GetInt64()));
            }

            return bars;
        }
    }
}
