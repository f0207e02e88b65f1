/*
 * Fetches a symbol's Trading Central target over the copy trading connection with a
 * GetTradingCentralTarget request and parses it with TradingCentralTarget.Read. The result is null
 * without any request when the connection is not ready, and null when the request does not
 * succeed.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trading.Signals.Common
{
    [Export(InstanceKind.SingleInstance, typeof(ITradingCentralTargetSource))]
    public sealed class TradingCentralTargetSource : ITradingCentralTargetSource
    {
        private readonly CopyTradingConnection _connection;

        public TradingCentralTargetSource(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public async Task<ITradingCentralTarget> GetTargetAsync(string symbolName, IPublicCancellationToken cancellationToken)
        {
            if (!_connection.IsReady)
            {
                return null;
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetTradingCentralTarget", new { symbolName }, cancellationToken);
            if (!result.Succeed)
            {
                return null;
            }

            // Errors that Read throws on malformed JSON are not caught here, so they reach the
            // caller.
            return TradingCentralTarget.Read(result.Response);
        }
    }
}
