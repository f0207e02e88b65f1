/*
 * Reference-counted subscriptions drive order-book polling. The first subscription for a symbol
 * records it, starts the shared timer and fetches at once, and each tick refetches every
 * subscribed symbol in turn. The last release drops the symbol and its book, and stops the timer
 * when no symbols remain. Books are stored per symbol and announced through DepthChanged after the
 * lock is released. The lock on the depth map guards both that map and the set of subscribed
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// Asks the server once a second for the order book of each subscribed symbol; a symbol's book is forgotten when its
    /// last subscription ends.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IMarketDepthSource))]
    public sealed class MarketDepthSource : IMarketDepthSource, IDisposable
    {
        private readonly CopyTradingConnection _connection;
        /// <summary>
        /// Counts subscriptions per name and raises started and stopped only for the first and the
        /// last one.
        /// </summary>
        private readonly SubscriptionFactory<string> _subscriptions = new SubscriptionFactory<string>();
        private readonly HashSet<string> _subscribed = new HashSet<string>();
        private readonly Dictionary<string, (IReadOnlyList<DepthQuote> Bids, IReadOnlyList<DepthQuote> Asks)> _depths =
            new Dictionary<string, (IReadOnlyList<DepthQuote> Bids, IReadOnlyList<DepthQuote> Asks)>();
        private readonly ITimer _timer;

        public MarketDepthSource(CopyTradingConnection connection, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _connection = connection;
            // Each tick starts a refresh of all subscribed symbols and discards the returned task.
            _timer = timerFactory.Create(() => _ = RefreshAsync(), TimeSpan.FromSeconds(1), false);
            _subscriptions.SubscriptionStarted += OnSubscriptionStarted;
            _subscriptions.SubscriptionStopped += OnSubscriptionStopped;
        }

        public event Action<string> DepthChanged;

        public IDisposable Subscribe(string symbolName)
        {
            return _subscriptions.Subscribe(symbolName);
        }

        public bool TryGetDepth(string symbolName, out IReadOnlyList<DepthQuote> bids, out IReadOnlyList<DepthQuote> asks)
        {
            lock (_depths)
            {
                bool known = _depths.TryGetValue(symbolName, out (IReadOnlyList<DepthQuote> Bids, IReadOnlyList<DepthQuote> Asks) depth);
                (bids, asks) = known ? depth : (Array.Empty<DepthQuote>(), Array.Empty<DepthQuote>());
                return known;
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private void OnSubscriptionStarted(string symbolName)
        {
            lock (_depths)
            {
                _subscribed.Add(symbolName);
            }

            _timer.Start();
            // The immediate fetch gives a new subscriber a book before the first tick.
            _ = RefreshAsync(symbolName);
        }

        private void OnSubscriptionStopped(string symbolName)
        {
            lock (_depths)
            {
                _subscribed.Remove(symbolName);
                // The book goes with its last subscription, so TryGetDepth returns false for the
                // symbol until it is subscribed and fetched again.
                _depths.Remove(symbolName);
                if (_subscribed.Count > 0)
                {
                    return;
                }
            }

            // Called outside the lock, and only when no symbol remains.
            _timer.Stop();
        }

        private async Task RefreshAsync()
        {
            string[] symbolNames;
            lock (_depths)
            {
                // Copied under the lock so the loop can await without holding the lock while
                // subscriptions change.
                symbolNames = _subscribed.ToArray();
            }

            foreach (string symbolName in symbolNames)
            {
                // Symbols are fetched one after another, so with three subscribed, a tick sends
                // three requests in sequence.
                await RefreshAsync(symbolName);
            }
        }

        private async Task RefreshAsync(string symbolName)
        {
            if (!_connection.IsReady)
            {
                return;
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetMarketDepth", new { symbolName }, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                return;
            }

            lock (_depths)
            {
                // Checked after the await so that a symbol released while its request was pending
                // does not get its book stored again.
                if (!_subscribed.Contains(symbolName))
                {
                    return;
                }

                _depths[symbolName] = (Levels(result.Response.GetProperty("bids")), Levels(result.Response.GetProperty("asks")));
            }

            // Raised outside the lock, only when a book was stored, even if the book matches the
            // previous one.
            DepthChanged?.Invoke(symbolName);
        }

        private static IReadOnlyList<DepthQuote> Levels(JsonElement levels)
        {
            // Each level becomes a price and volume pair, kept in server order. A missing property
            // throws.
            return levels.EnumerateArray()
                .Select(level => new DepthQuote(level.GetProperty("price").GetDecimal(), level.GetProperty("volume").GetDecimal()))
                .ToArray();
        }
    }
}
