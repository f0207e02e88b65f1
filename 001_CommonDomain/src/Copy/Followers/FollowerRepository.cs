using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy.Followers.CopyingManagement;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Copy.Followers
{
    /// <summary>
    /// The user's copyings, loaded when the user signs in, again after each change the user makes and every
    /// few seconds while there are any (their equity follows their strategies), forgotten when the user signs
    /// out; a copying keeps its object across loads. A load is taken in on the main thread, where the copying
    /// rules listen. IsReady flips off and on when copyings come or go.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IFollowerRepository), typeof(IFollowerEquityProvider), typeof(FollowerRepository))]
    public class FollowerRepository : ReadyStatusProviderBase, IFollowerRepository, IFollowerEquityProvider
    {
        private readonly CopyTradingConnection _connection;
        private readonly StrategyProviderRepository _strategyProviders;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITimer _timer;
        private List<Follower> _followers = new List<Follower>();

        public FollowerRepository(CopyTradingConnection connection, StrategyProviderRepository strategyProviders, ICopyingManagementEventSource eventSource,
            IMainThreadDispatcher mainThreadDispatcher, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _connection = connection;
            _strategyProviders = strategyProviders;
            _mainThreadDispatcher = mainThreadDispatcher;
            _timer = timerFactory.Create(() =>
            {
                if (_connection.IsReady && _followers.Count > 0)
                {
                    _ = LoadAsync(isRefresh: true);
                }
            }, TimeSpan.FromSeconds(5), true);
            _strategyProviders.Ready += () => _ = ReloadAsync();
            _connection.Ready += () => _ = ReloadAsync();
            _connection.NotReady += Forget;
            eventSource.CopyingStarted += (id, deposit) => _ = ReloadAsync();
            eventSource.CopyingStopped += id => _ = ReloadAsync();
            eventSource.CopyingRestarted += id => _ = ReloadAsync();
            if (_strategyProviders.IsReady)
            {
                _ = ReloadAsync();
            }
        }

        /// <summary>Raised after each load but the periodic ones (which move no money), whether or not anything changed.</summary>
        public event Action Reloaded;

        public IEnumerable<IFollower> Followers => _followers;

        public Follower Find(long id) => _followers.FirstOrDefault(f => f.Id == id);

        public Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(Find(follower.Id)?.Equity);
        }

        public Task ReloadAsync()
        {
            return LoadAsync(isRefresh: false);
        }

        /// <param name="isRefresh">Whether it is a periodic load, after which a copying whose figures changed tells it alone.</param>
        private async Task LoadAsync(bool isRefresh)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetFollowers", null, PublicCancellationToken.None);
            await _mainThreadDispatcher.YieldAsync();
            if (!result.Succeed)
            {
                return;
            }

            var followers = new List<Follower>();
            foreach (JsonElement item in result.Response.GetProperty("followers").EnumerateArray())
            {
                long id = item.GetProperty("id").GetInt64();
                IStrategyProvider strategyProvider = _strategyProviders.Find(item.GetProperty("strategyProviderId").GetInt64());
                if (strategyProvider == null)
                {
                    continue;
                }

                Follower follower = Find(id) ?? new Follower(id, strategyProvider);
                JsonElement stopLoss = item.GetProperty("equityStopLoss");
                follower.Update(item.GetProperty("parentAccountId").GetInt64(), item.GetProperty("equity").GetDecimal(),
                    stopLoss.ValueKind == JsonValueKind.Number ? stopLoss.GetDecimal() : (decimal?)null, item.GetProperty("isStopped").GetBoolean());
                followers.Add(follower);
            }

            bool changed = !followers.Select(f => f.Id).SequenceEqual(_followers.Select(f => f.Id));
            _followers = followers;
            if (changed)
            {
                IsReady = false;
            }

            IsReady = true;
            if (!isRefresh || changed)
            {
                Reloaded?.Invoke();
            }
        }

        private void Forget()
        {
            _followers = new List<Follower>();
            IsReady = false;
            Reloaded?.Invoke();
        }
    }
}
