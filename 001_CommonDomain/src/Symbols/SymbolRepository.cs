/*
 * Loads the symbol list each time the connection becomes ready and swaps it in whole, reusing the
 * object already held for a name. Readers either look a name up in the current map or await a load
 * through a completion source. The first load completes that source, and each later load replaces
 * it with a fresh, already completed one. One lock guards both the map and the completion source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// The symbols the broker offers, loaded from the server once the user is signed in; a symbol keeps its object across loads.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAllWatchlistSymbolRepository), typeof(SymbolRepository))]
    public sealed class SymbolRepository : IAllWatchlistSymbolRepository
    {
        private readonly CopyTradingConnection _connection;
        private readonly object _sync = new object();
        /// <summary>
        /// Pending until the first load finishes; awaited by TryGetSymbolsAsync.
        /// </summary>
        private TaskCompletionSource<IReadOnlyCollection<ISymbol>> _loaded = new TaskCompletionSource<IReadOnlyCollection<ISymbol>>();
        private Dictionary<string, Symbol> _symbols = new Dictionary<string, Symbol>();

        public SymbolRepository(CopyTradingConnection connection)
        {
            _connection = connection;
            _connection.IsReadyChanged += OnConnectionReadyChanged;
            // Called once directly so that a connection already ready at construction still
            // triggers a load.
            OnConnectionReadyChanged();
        }

        /// <summary>
        /// Null until the symbols are loaded, or when the broker does not offer the symbol.
        /// </summary>
        public ISymbol Find(string symbolName)
        {
            lock (_sync)
            {
                return symbolName != null && _symbols.TryGetValue(symbolName, out Symbol symbol) ? symbol : null;
            }
        }

        /// <summary>
        /// Waits for the user to sign in and the symbols to load; empty when the load fails.
        /// </summary>
        public async Task<IReadOnlyCollection<ISymbol>> TryGetSymbolsAsync(IPublicCancellationToken cancellationToken)
        {
            Task<IReadOnlyCollection<ISymbol>> loaded;
            lock (_sync)
            {
                loaded = _loaded.Task;
            }

            // Task.Delay with an infinite span ends only through cancellation, so it acts as the
            // cancel signal. With no token, the wait lasts until the first load finishes.
            Task finished = await Task.WhenAny(loaded, Task.Delay(Timeout.InfiniteTimeSpan, cancellationToken?.SystemThreadingToken ?? default));
            // A cancelled wait returns an empty array rather than throwing.
            return finished == loaded ? loaded.Result : Array.Empty<ISymbol>();
        }

        private void OnConnectionReadyChanged()
        {
            // Every change to ready starts a load. A change to not ready does nothing and keeps
            // the current symbols.
            if (_connection.IsReady)
            {
                _ = LoadAsync();
            }
        }

        private async Task LoadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetSymbols", null, PublicCancellationToken.None);
            // Starts empty, so a failed request swaps in an empty map. Find then returns null for
            // every name, and waiters get an empty array.
            var symbols = new Dictionary<string, Symbol>();
            if (result.Succeed)
            {
                foreach (JsonElement item in result.Response.GetProperty("symbols").EnumerateArray())
                {
                    string name = item.GetProperty("name").GetString();
                    // A known name keeps its existing object, and the description, digits and
                    // assets in the response are ignored for it. A missing assetClass gives null
                    // and a missing lotSize gives 1. If a name repeats within one response, the
                    // later item wins.
                    symbols[name] = Find(name) as Symbol ?? new Symbol(
                        item.GetProperty("id").GetInt64(), name, item.GetProperty("description").GetString(), item.GetProperty("digits").GetInt32(),
                        item.GetProperty("baseAsset").GetString(), item.GetProperty("quoteAsset").GetString(),
                        item.TryGetProperty("assetClass", out JsonElement assetClass) ? assetClass.GetString() : null,
                        item.TryGetProperty("lotSize", out JsonElement lotSize) ? lotSize.GetDecimal() : 1m);
                }
            }

            TaskCompletionSource<IReadOnlyCollection<ISymbol>> loaded;
            lock (_sync)
            {
                _symbols = symbols;
                loaded = _loaded;
                // Waiters holding the old task already have their result. The new completed source
                // lets later callers get this load's list.
                if (loaded.Task.IsCompleted)
                {
                    _loaded = loaded = new TaskCompletionSource<IReadOnlyCollection<ISymbol>>();
                }
            }

            // Completed outside the lock, with the list ordered by id.
            loaded.TrySetResult(symbols.Values.OrderBy(s => s.Id).ToArray());
        }
    }
}
