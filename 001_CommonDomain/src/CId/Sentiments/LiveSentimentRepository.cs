/*
 * Keeps one shared sentiment object per symbol and refreshes, from the server, the ones that have
 * live subscriptions. Subscriptions are counted per symbol: the first one for a symbol fetches it
 * at once and starts a shared timer. The timer then refetches every subscribed symbol every five
 * seconds and stops once no symbol has any subscription. One lock on the sentiment map guards both
 * dictionaries.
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

namespace Common.Domain.CId.Sentiments
{
    /// <summary>
    /// The traders' sentiment of each symbol as the server reports it: a symbol's figures are asked for when its first
    /// subscription starts and then every few seconds until its last one ends. A symbol nobody trades has no data.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ILiveSentimentRepository))]
    public sealed class LiveSentimentRepository : ILiveSentimentRepository, IDisposable
    {
        private static readonly TimeSpan RefreshInterval = TimeSpan.FromSeconds(5);

        private readonly CopyTradingConnection _connection;
        private readonly ITimer _timer;
        /// <summary>
        /// Entries are created on demand and never removed, so a holder always keeps the same
        /// object that later refreshes update.
        /// </summary>
        private readonly Dictionary<string, SymbolSentiment> _sentiments = new Dictionary<string, SymbolSentiment>();
        private readonly Dictionary<string, int> _subscriptions = new Dictionary<string, int>();

        public LiveSentimentRepository(CopyTradingConnection connection, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _connection = connection;
            _timer = timerFactory.Create(() => _ = RefreshAsync(), RefreshInterval, false);
        }

        public ISymbolSentiment GetSentiment(string symbolName)
        {
            lock (_sentiments)
            {
                if (!_sentiments.TryGetValue(symbolName, out SymbolSentiment sentiment))
                {
                    _sentiments[symbolName] = sentiment = new SymbolSentiment();
                }

                return sentiment;
            }
        }

        public void Subscribe(string symbolName)
        {
            lock (_sentiments)
            {
                // count is 0 for a new symbol. Example: two calls for one symbol store 1 and then
                // 2, and only the first goes on to start the timer and refresh.
                _subscriptions[symbolName] = _subscriptions.TryGetValue(symbolName, out int count) ? count + 1 : 1;
                if (count > 0)
                {
                    return;
                }
            }

            // Runs after the lock is released; RefreshAsync takes the lock again itself through
            // GetSentiment.
            _timer.Start();
            _ = RefreshAsync(symbolName);
        }

        public void Unsubscribe(string symbolName)
        {
            lock (_sentiments)
            {
                if (!_subscriptions.TryGetValue(symbolName, out int count))
                {
                    return;
                }

                // Unknown symbols are ignored; above one the count just drops, and only the last
                // Unsubscribe removes the symbol.
                if (count > 1)
                {
                    _subscriptions[symbolName] = count - 1;
                    return;
                }

                _subscriptions.Remove(symbolName);
                if (_subscriptions.Count > 0)
                {
                    return;
                }
            }

            // The timer stops only when no symbol at all is subscribed; the symbol's cached
            // figures stay.
            _timer.Stop();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private async Task RefreshAsync()
        {
            string[] symbolNames;
            lock (_sentiments)
            {
                // The keys are copied under the lock and then fetched one after another, each
                // awaited before the next request.
                symbolNames = _subscriptions.Keys.ToArray();
            }

            foreach (string symbolName in symbolNames)
            {
                await RefreshAsync(symbolName);
            }
        }

        private async Task RefreshAsync(string symbolName)
        {
            var sentiment = (SymbolSentiment)GetSentiment(symbolName);
            // When the connection is not ready, no request is made and the figures are only marked
            // obsolete, just as on a failed reply.
            RequestResult<JsonElement> result = _connection.IsReady
                ? await _connection.SendAsync("GetSentiment", new { symbolName }, PublicCancellationToken.None)
                : null;
            if (result == null || !result.Succeed)
            {
                sentiment.MarkObsolete();
                return;
            }

            // & rather than && runs both lookups, so both out variables are assigned. Data counts
            // only when both percentages exist; a reply with only buyPercentage updates the
            // sentiment with no data and zeros.
            bool hasData = result.Response.TryGetProperty("buyPercentage", out JsonElement buy) & result.Response.TryGetProperty("sellPercentage", out JsonElement sell);
            sentiment.Update(hasData, hasData ? buy.GetDecimal() : 0, hasData ? sell.GetDecimal() : 0);
        }
    }
}
