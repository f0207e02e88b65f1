/*
 * Polls the server on each timer tick for the prices of all symbols and keeps the latest bid and
 * ask per symbol name. QuotesChanged is raised once for every symbol whose pair differs from the
 * stored one. Prices for symbols the symbol repository does not know are skipped, because the
 * digits info comes from the symbol. This includes every symbol before the repository has loaded.
 * A flag skips a tick while the previous request is still pending.
 */
using System;
using System.Collections.Generic;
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
    /// Asks the server for the prices of all symbols once a second while the user is signed in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ISymbolQuoteSource))]
    public sealed class SymbolQuoteSource : ISymbolQuoteSource, IDisposable
    {
        private readonly CopyTradingConnection _connection;
        private readonly SymbolRepository _symbolRepository;
        private readonly ITimer _timer;
        private readonly Dictionary<string, (Quote Bid, Quote Ask)> _quotes = new Dictionary<string, (Quote Bid, Quote Ask)>();
        /// <summary>
        /// Set while a request is pending so that ticks do not start overlapping requests.
        /// </summary>
        private bool _isRequesting;

        public SymbolQuoteSource(CopyTradingConnection connection, SymbolRepository symbolRepository, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _connection = connection;
            _symbolRepository = symbolRepository;
            _timer = timerFactory.Create(() => _ = RefreshAsync(), TimeSpan.FromSeconds(1), true);
        }

        public event Action<string> QuotesChanged;

        public bool TryGetQuotes(string symbolName, out Quote bid, out Quote ask)
        {
            lock (_quotes)
            {
                // A null name returns false with default quotes instead of throwing from the
                // dictionary.
                bool known = symbolName != null && _quotes.TryGetValue(symbolName, out (Quote Bid, Quote Ask) quotes);
                (bid, ask) = known ? _quotes[symbolName] : (default, default);
                return known;
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private async Task RefreshAsync()
        {
            // Skips the tick when a request is pending or the connection is not ready. Nothing is
            // queued for later.
            if (_isRequesting || !_connection.IsReady)
            {
                return;
            }

            _isRequesting = true;
            try
            {
                RequestResult<JsonElement> result = await _connection.SendAsync("GetQuotes", null, PublicCancellationToken.None);
                if (!result.Succeed)
                {
                    return;
                }

                var changed = new List<string>();
                foreach (JsonElement item in result.Response.GetProperty("quotes").EnumerateArray())
                {
                    ISymbol symbol = _symbolRepository.Find(item.GetProperty("symbolName").GetString());
                    if (symbol == null)
                    {
                        continue;
                    }

                    DigitsInfo digits = symbol.GetDigitsInfo();
                    // Both sides share the symbol's digits info.
                    var quotes = (new Quote(item.GetProperty("bid").GetDecimal(), digits), new Quote(item.GetProperty("ask").GetDecimal(), digits));
                    lock (_quotes)
                    {
                        // A pair equal to the stored one, by Quote equality, is neither stored nor
                        // reported.
                        if (_quotes.TryGetValue(symbol.Name, out (Quote Bid, Quote Ask) known) && known.Equals(quotes))
                        {
                            continue;
                        }

                        _quotes[symbol.Name] = quotes;
                    }

                    changed.Add(symbol.Name);
                }

                // Events are raised only after all items are stored and outside the lock, so a
                // handler reading any symbol sees this response's values.
                foreach (string symbolName in changed)
                {
                    QuotesChanged?.Invoke(symbolName);
                }
            }
            finally
            {
                // Cleared in finally so that a failed or throwing request does not block later
                // ticks.
                _isRequesting = false;
            }
        }
    }
}
