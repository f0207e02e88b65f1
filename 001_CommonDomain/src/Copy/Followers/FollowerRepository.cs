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
    /// rules listen. IsReady flips off and on when copyings come or go. A running copying that a load finds stopped
    /// (the server stops one at its equity stop loss) is told stopped, on the UI thread as the user's own stops are.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IFollowerRepository), typeof(IFollowerEquityProvider), typeof(FollowerRepository))]
    public class FollowerRepository : ReadyStatusProviderBase, IFollowerRepository, IFollowerEquityProvider
    {
        private readonly CopyTradingConnection _connection;
        private readonly StrategyProviderRepository _strategyProviders;
        private readonly ICopyingManagementEventSource _eventSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly ITimer _timer;
        private List<Follower> _followers = new List<Follower>();

        public FollowerRepository(CopyTradingConnection connection, StrategyProviderRepository strategyProviders, ICopyingManagementEventSource eventSource,
            IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _connection = connection;
            _strategyProviders = strategyProviders;
            _eventSource = eventSource;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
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
            var stopped = new List<long>();
            foreach (JsonElement item in result.Response.GetProperty("followers").EnumerateArray())
            {
                long id = item.GetProperty("id").GetInt64();
                IStrategyProvider strategyProvider = _strategyProviders.Find(item.GetProperty("strategyProviderId").GetInt64());
                if (strategyProvider == null)
                {
                    continue;
                }

                Follower follower = Find(id) ?? new Follower(id, strategyProvider);
                bool wasRunning = _followers.Contains(follower) && !follower.IsStopped;
                JsonElement stopLoss = item.GetProperty("equityStopLoss");
                follower.Update(item.GetProperty("parentAccountId").GetInt64(), item.GetProperty("equity").GetDecimal(),
                    stopLoss.ValueKind == JsonValueKind.Number ? stopLoss.GetDecimal() : (decimal?)null, item.GetProperty("isStopped").GetBoolean());
                followers.Add(follower);
                if (wasRunning && follower.IsStopped)
                {
                    stopped.Add(id);
                }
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

            if (stopped.Count > 0)
            {
                _ = _uiThreadDispatcher.ExecuteAsync(() => stopped.ForEach(_eventSource.RaiseCopyingStopped));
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
