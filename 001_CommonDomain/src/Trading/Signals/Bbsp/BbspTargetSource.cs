/*
 * Fetches a symbol's BBSP target over the copy trading connection with a GetBbspTarget request.
 * The JSON reply is deserialized with the connection's shared options. The result is null without
 * any request when the connection is not ready, and null when the request does not succeed.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trading.Signals.Bbsp
{
    [Export(InstanceKind.SingleInstance, typeof(IBbspTargetSource))]
    public sealed class BbspTargetSource : IBbspTargetSource
    {
        private readonly CopyTradingConnection _connection;

        public BbspTargetSource(CopyTradingConnection connection)
        {
            _connection = connection;
        }

        public async Task<BbspTarget> GetTargetAsync(string symbolName, IPublicCancellationToken cancellationToken)
        {
            if (!_connection.IsReady)
            {
                return null;
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetBbspTarget", new { symbolName }, cancellationToken);
            return result.Succeed ? result.Response.Deserialize<BbspTarget>(CopyTradingConnection.Options) : null;
        }
    }
}
