/*
 * Loads chart patterns for a symbol and broker on demand and hands them back through a Promise
 * instead of a Task. Readiness copies the connection's readiness. Each call starts its own
 * request, and nothing is cached between calls.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
    /// <summary>
    /// Asks the server on each call for the patterns it has found for a symbol; ready while the server connection is. A load
    /// completes unsucceeded when the server cannot be asked.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAutochartistRepository))]
    public sealed class AutochartistRepository : ReadyStatusProviderBase, IAutochartistRepository
    {
        private readonly CopyTradingConnection _connection;

        public AutochartistRepository(CopyTradingConnection connection)
        {
            _connection = connection;
            // The lambda is never removed, so the subscription lasts as long as the connection.
            _connection.IsReadyChanged += () => IsReady = _connection.IsReady;
            IsReady = _connection.IsReady;
        }

        public Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<LoadingAutochartistResult>();
            // The load is not awaited; the caller gets the promise at once and reads the result
            // from its completion.
            _ = LoadAsync(symbolAlias, brokerName, cancellationToken, promise);
            return promise;
        }

        private async Task LoadAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken, Promise<LoadingAutochartistResult> promise)
        {
            if (!_connection.IsReady)
            {
                // No request is made while the connection is down.
                promise.RaiseCompleted(new LoadingAutochartistResult(false, null));
                return;
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetAutochartistPatterns", new { symbolAlias, brokerName }, cancellationToken);
            // Success reads the "patterns" array of the reply; a refused request gives false and
            // no patterns.
            promise.RaiseCompleted(result.Succeed
                ? new LoadingAutochartistResult(true, result.Response.GetProperty("patterns").Deserialize<AutochartistPattern[]>(CopyTradingConnection.Options))
                : new LoadingAutochartistResult(false, null));
        }
    }
}
