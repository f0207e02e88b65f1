/*
 * Wraps ServerConnection so that each request payload is a JSON object carrying an authToken
 * field, taken from the connection manager's logged-in user. Readiness is recomputed whenever the
 * manager changes readiness or connects.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy
{
    /// <summary>
    /// Requests to the copy trading service on behalf of the signed-in user; ready while the user is signed in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(CopyTradingConnection))]
    public class CopyTradingConnection : ReadyStatusProviderBase
    {
        /// <summary>
        /// Shared with code that reads the replies, such as the account repository: property names
        /// match case-insensitively and enums travel as their names.
        /// </summary>
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } };

        private readonly ServerConnection _connection;
        private readonly ICIdMainConnectionManager _connectionManager;

        public CopyTradingConnection(ServerConnection connection, ICIdMainConnectionManager connectionManager)
        {
            _connection = connection;
            _connectionManager = connectionManager;
            _connectionManager.IsReadyChanged += UpdateIsReady;
            _connectionManager.Connected += UpdateIsReady;
            UpdateIsReady();
        }

        public string AuthToken => _connectionManager.LoggedInUser?.AuthToken;

        /// <summary>Sends the request with the user's token added to its fields.</summary>
        public Task<RequestResult<JsonElement>> SendAsync(string type, object fields, IPublicCancellationToken cancellationToken)
        {
            // fields must serialise to a JSON object, since AsObject throws otherwise; anonymous
            // objects do, and null becomes {} so that only the token is sent.
            var payload = JsonSerializer.SerializeToNode(fields ?? new object()).AsObject();
            // Set after the fields, so a field called authToken is overwritten; a signed-out user
            // sends null.
            payload["authToken"] = AuthToken;
            // Without a caller token, the request is bounded only by ServerConnection's own
            // timeout.
            return _connection.SendAsync(type, payload, cancellationToken?.SystemThreadingToken ?? default);
        }

        private void UpdateIsReady()
        {
            IsReady = _connectionManager.IsReady && AuthToken != null;
        }
    }
}
