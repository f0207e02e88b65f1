using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The margin levels the user set on the server for the margin call thresholds of each trading account, loaded once
    /// signed in; ready while they are loaded. A threshold the user never set is not held.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdMarginCallRepository))]
    public sealed class CIdMarginCallRepository : ReadyStatusProviderBase, ICIdMarginCallRepository
    {
        private readonly CopyTradingConnection _connection;
        private readonly RepositoryItemsCollection<CIdMarginCall> _marginCalls = new RepositoryItemsCollection<CIdMarginCall>();

        public CIdMarginCallRepository(CopyTradingConnection connection)
        {
            _connection = connection;
            _connection.IsReadyChanged += OnConnectionReadyChanged;
            OnConnectionReadyChanged();
        }

        public event Action<CIdMarginCall> NotificationUpdated;

        public IRepositoryItems<CIdMarginCall> Notifications => _marginCalls;

        /// <summary>
        /// Sets the threshold's margin level; a threshold not held yet is held once the server has it.
        /// </summary>
        public IPromise<ServerResult> UpdateNotification(CIdMarginCall domainObject, decimal marginLevel, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<ServerResult>();
            _ = SendUpdateAsync(domainObject, marginLevel, cancellationToken, promise);
            return promise;
        }

        public void Dispose()
        {
            _connection.IsReadyChanged -= OnConnectionReadyChanged;
        }

        private async Task SendUpdateAsync(CIdMarginCall marginCall, decimal marginLevel, IPublicCancellationToken cancellationToken, Promise<ServerResult> promise)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("SetMarginCall",
                new { accountId = marginCall.CtidTraderAccountId, type = marginCall.NotificationType.ToString(), marginLevel }, cancellationToken);
            if (result.Succeed)
            {
                marginCall.Update(Read(result.Response));
                if (!_marginCalls.Contains(marginCall))
                {
                    _marginCalls.Add(marginCall);
                }

                NotificationUpdated?.Invoke(marginCall);
            }

            promise.RaiseCompleted(result);
        }

        private void OnConnectionReadyChanged()
        {
            if (_connection.IsReady)
            {
                _ = LoadAsync();
            }
            else
            {
                IsReady = false;
                _marginCalls.Clear();
            }
        }

        private async Task LoadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetMarginCalls", null, PublicCancellationToken.None);
            if (result.Succeed)
            {
                _marginCalls.Clear();
                foreach (JsonElement item in result.Response.GetProperty("marginCalls").EnumerateArray())
                {
                    _marginCalls.Add(Read(item));
                }

                IsReady = true;
            }
        }

        private static CIdMarginCall Read(JsonElement item)
        {
            return new CIdMarginCall(
                item.GetProperty("accountId").GetInt64(),
                Enum.Parse<EmailAlertType>(item.GetProperty("type").GetString()),
                item.GetProperty("marginLevel").GetDecimal(),
                item.GetProperty("utcLastUpdateTime").GetDateTime());
        }
    }
}
