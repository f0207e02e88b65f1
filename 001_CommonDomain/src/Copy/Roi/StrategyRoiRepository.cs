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
            if (!_rois.TryGetValue(strategyProvider.Id, out Roi[] all))
            {
                if (_loading.TryAdd(strategyProvider.Id, true))
                {
                    _ = LoadAsync(strategyProvider.Id);
                }

                return new Roi[0];
            }

            DateTime? start = Start(period, all.Length == 0 ? DateTime.UtcNow : all[all.Length - 1].DateTime);
            Roi[] points = start == null ? all : all.Where(r => r.DateTime >= start).ToArray();
            if (start == null || points.Length == 0)
            {
                return points;
            }

            // Returns compound: the period's return is the growth since its first point.
            double baseGrowth = 1 + points[0].RoiValueInPercent / 100;
            return points.Select(r => new Roi(r.DateTime, Math.Round(((1 + r.RoiValueInPercent / 100) / baseGrowth - 1) * 100, 2))).ToArray();
        }

        private static DateTime? Start(StrategyRoiPeriod period, DateTime end)
        {
            switch (period)
            {
                case StrategyRoiPeriod.OneMonth:
                    return end.AddMonths(-1);
                case StrategyRoiPeriod.ThreeMonths:
                    return end.AddMonths(-3);
                case StrategyRoiPeriod.SixMonths:
                    return end.AddMonths(-6);
                case StrategyRoiPeriod.OneYear:
                    return end.AddYears(-1);
                default:
                    return null;
            }
        }

        private async Task LoadAsync(long strategyProviderId)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetStrategyRoi", new { strategyProviderId }, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                _loading.TryRemove(strategyProviderId, out _);
                return;
            }

            _rois[strategyProviderId] = result.Response.GetProperty("points").EnumerateArray()
                .Select(p => new Roi(p.GetProperty("dateTime").GetDateTime(), p.GetProperty("roi").GetDouble()))
                .ToArray();
            Loaded?.Invoke(strategyProviderId);
        }
    }
}
