/*
 * Caches each strategy's ROI points by strategy Id and loads them lazily. The first GetRois call
 * for an Id starts a background request and returns an empty list. The Loaded event later tells
 * callers to ask again. One concurrent dictionary keeps loaded points and the other marks ids
 * already requested, so one request at most is in flight per Id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Roi
{
    [Export(InstanceKind.SingleInstance, typeof(IStrategyRoiRepository))]
    public class StrategyRoiRepository : IStrategyRoiRepository
    {
        private readonly CopyTradingConnection _connection;
        private readonly ConcurrentDictionary<long, Roi[]> _rois = new ConcurrentDictionary<long, Roi[]>();
        private readonly ConcurrentDictionary<long, bool> _loading = new ConcurrentDictionary<long, bool>();

        public StrategyRoiRepository(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public event Action<long> Loaded;

        public IReadOnlyList<Roi> GetRois(IStrategyProvider strategyProvider, StrategyRoiPeriod period)
        {
            // Once points are cached, every period is cut from the same cached array and no new
            // request is sent.
            if (!_rois.TryGetValue(strategyProvider.Id, out Roi[] all))
            {
                // TryAdd succeeds for only one caller, so concurrent calls for the same Id start a
                // single request.
                if (_loading.TryAdd(strategyProvider.Id, true))
                {
                    // The task is discarded rather than awaited, so GetRois returns at once.
                    _ = LoadAsync(strategyProvider.Id);
                }

                // Empty while loading and after a failed load. Callers learn that data has arrived
                // only through Loaded.
                return new Roi[0];
            }

            return RoiPeriods.Of(all, period);
        }

        private async Task LoadAsync(long strategyProviderId)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetStrategyRoi", new { strategyProviderId }, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                // Clearing the mark lets the next GetRois call try again. On success the mark
                // stays, but the Id is then served from the cache.
                _loading.TryRemove(strategyProviderId, out _);
                return;
            }

            _rois[strategyProviderId] = result.Response.GetProperty("points").EnumerateArray()
                .Select(p => new Roi(p.GetProperty("dateTime").GetDateTime(), p.GetProperty("roi").GetDouble()))
                .ToArray();
            // Raised after the points are stored, so a handler that calls GetRois already gets
            // data.
            Loaded?.Invoke(strategyProviderId);
        }
    }
}
