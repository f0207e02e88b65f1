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
    /// The user's alert switches (e-mail and push for each alert kind) on the server, loaded once signed in; ready
    /// while they are loaded.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdEmailAlertRepository))]
    public sealed class CIdEmailAlertRepository : ReadyStatusProviderBase, ICIdEmailAlertRepository
    {
        private readonly CopyTradingConnection _connection;
        private readonly RepositoryItemsCollection<ICIdEmailAlert> _alerts = new RepositoryItemsCollection<ICIdEmailAlert>();

        public CIdEmailAlertRepository(CopyTradingConnection connection)
        {
            _connection = connection;
            _connection.IsReadyChanged += OnConnectionReadyChanged;
            OnConnectionReadyChanged();
        }

        public event Action<ICIdEmailAlert> NotificationUpdated;

        public IRepositoryItems<ICIdEmailAlert> Notifications => _alerts;

        [Obsolete]
        public IPromise<ServerResult> UpdateNotification(ICIdEmailAlert domainObject, bool sendEmail, IPublicCancellationToken cancellationToken)
        {
            return UpdateAsync(domainObject, sendEmail, domainObject.SendPush, cancellationToken);
        }

        public IPromise<ServerResult> UpdateAsync(ICIdEmailAlert alert, bool isEmailNotificationsEnabled, bool isPushNotificationsEnabled, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<ServerResult>();
            _ = SendUpdateAsync(alert, isEmailNotificationsEnabled, isPushNotificationsEnabled, cancellationToken, promise);
            return promise;
        }

        public bool TryGetEmailAlert(EmailAlertType type, out ICIdEmailAlert alert)
        {
            alert = _alerts.FirstOrDefault(a => a.NotificationType == type);
            return alert != null;
        }

        public void Dispose()
        {
            _connection.IsReadyChanged -= OnConnectionReadyChanged;
        }

        private async Task SendUpdateAsync(ICIdEmailAlert alert, bool sendEmail, bool sendPush, IPublicCancellationToken cancellationToken, Promise<ServerResult> promise)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("UpdateEmailAlert",
                new { type = alert.NotificationType.ToString(), sendEmail, sendPush }, cancellationToken);
            if (result.Succeed)
            {
                alert.Update(Read(result.Response));
                NotificationUpdated?.Invoke(alert);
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
                _alerts.Clear();
            }
        }

        private async Task LoadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetEmailAlerts", null, PublicCancellationToken.None);
            if (result.Succeed)
            {
                _alerts.Clear();
                foreach (JsonElement item in result.Response.GetProperty("emailAlerts").EnumerateArray())
                {
                    _alerts.Add(Read(item));
                }

                IsReady = true;
            }
        }

        private static CIdEmailAlert Read(JsonElement item)
        {
            return new CIdEmailAlert(
                Enum.Parse<EmailAlertType>(item.GetProperty("type").GetString()),
                item.GetProperty("sendEmail").GetBoolean(),
                item.GetProperty("sendPush").GetBoolean(),
                item.GetProperty("utcLastUpdateTime").GetDateTime());
        }
    }
}
