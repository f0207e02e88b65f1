/*
 * Sends one GetTickData request per call over the copy-trading connection and reports the outcome
 * through events. Loaded carries the parsed ticks; LoadingError is raised when the connection is
 * not ready or the request fails. Each call cancels the load before it, and a cancelled load
 * raises neither event, so only the latest request is reported.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Symbols;
using Common.Domain.TickData;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Chart
{
    /// <summary>
    /// Asks the server for the ticks of a symbol (at most a day of them a request, oldest first); one load at a time, a new one
    /// stopping the last.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IGetTickDataViaTcpProvider))]
    public sealed class GetTickDataViaTcpProvider : IGetTickDataViaTcpProvider
    {
        private readonly CopyTradingConnection _connection;
        private PrivateCancellationToken _loading;

        public GetTickDataViaTcpProvider(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public event Action<IGetTickDataViaTcpProvider, ITickData[]> Loaded;

        public event Action<IGetTickDataViaTcpProvider> LoadingError;

        public void GetTickData(DateTime startDateTime, DateTime endDateTime, ISymbol symbol, QuoteType quoteType)
        {
            StopLoading();
            // Kept in a local so the running load checks its own token rather than one a later
            // call has put in its place.
            var loading = _loading = new PrivateCancellationToken();
            _ = LoadAsync(startDateTime, endDateTime, symbol, quoteType, loading.PublicToken);
        }

        public void StopLoading()
        {
            _loading?.Cancel();
        }

        /// <summary>
        /// The day of ticks before <paramref name="dateTime"/>.
        /// </summary>
        public void GetTickData(DateTime dateTime, ISymbol symbol, QuoteType quoteType)
        {
            // The range is the 24 hours ending at dateTime.
            GetTickData(dateTime.AddDays(-1), dateTime, symbol, quoteType);
        }

        private async Task LoadAsync(DateTime from, DateTime to, ISymbol symbol, QuoteType quoteType, IPublicCancellationToken cancellationToken)
        {
            // When the connection is not ready, no request is sent and a null result stands for
            // failure. The bounds are sent as Unix milliseconds; DateTimeOffset reads a UTC
            // DateTime as UTC and a local or unspecified one with the local offset.
            RequestResult<JsonElement> result = _connection.IsReady
                ? await _connection.SendAsync("GetTickData", new
                {
                    symbolName = symbol?.Name,
                    quoteType = quoteType.ToString(),
                    from = new DateTimeOffset(from).ToUnixTimeMilliseconds(),
                    to = new DateTimeOffset(to).ToUnixTimeMilliseconds()
                }, cancellationToken)
                : null;
            // Checked before the result, so a stopped load stays silent even if its request
            // failed.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            if (result == null || !result.Succeed)
            {
                LoadingError?.Invoke(this);
                return;
            }

            // Each item's time, in Unix milliseconds, becomes a UTC DateTime, and its price
            // becomes a double.
            ITickData[] ticks = result.Response.GetProperty("ticks").EnumerateArray()
                .Select(item => (ITickData)new Tick(DateTimeOffset.FromUnixTimeMilliseconds(item.GetProperty("time").GetInt64()).UtcDateTime,
                                                    item.GetProperty("price").GetDouble()))
                .ToArray();
            Loaded?.Invoke(this, ticks);
        }
    }
}
