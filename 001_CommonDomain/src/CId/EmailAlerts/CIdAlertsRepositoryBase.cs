/*
 * Keeps one list of server-side alert settings in step with the copy trading connection. When the
 * connection becomes ready the list is requested and refilled; when it drops, the list is emptied
 * and readiness turned off. Subclasses name the load request and the array property holding the
 * items, and turn each JSON item into a domain object through Read. Changes go through Update,
 * which applies the server's answer to the existing object.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// Alert settings the server keeps for the user: loaded once signed in (ready while they are), let go when signed
    /// out, and changed one at a time.
    /// </summary>
    public abstract class CIdAlertsRepositoryBase<TDomain> : ReadyStatusProviderBase
    {
        private readonly CopyTradingConnection _connection;
        private readonly string _loadRequest;
        private readonly string _listName;

        protected CIdAlertsRepositoryBase(CopyTradingConnection connection, string loadRequest, string listName)
        {
            _connection = connection;
            _loadRequest = loadRequest;
            _listName = listName;
            _connection.IsReadyChanged += OnConnectionReadyChanged;
            // Runs once now, so a connection that is already ready starts a load without waiting
            // for a change.
            OnConnectionReadyChanged();
        }

        public event Action<TDomain> NotificationUpdated;

        public IRepositoryItems<TDomain> Notifications => Items;

        /// <summary>
        /// The same collection is exposed read-only through Notifications; it is never replaced,
        /// only cleared and refilled.
        /// </summary>
        protected RepositoryItemsCollection<TDomain> Items { get; } = new RepositoryItemsCollection<TDomain>();

        /// <summary>
        /// Only unhooks from the connection; the items are kept.
        /// </summary>
        public void Dispose()
        {
            _connection.IsReadyChanged -= OnConnectionReadyChanged;
        }

        protected abstract TDomain Read(JsonElement item);

        /// <summary>
        /// Sends the change of the alert; once the server takes it, the alert is given the server's answer and
        /// NotificationUpdated is raised.
        /// </summary>
        protected IPromise<ServerResult> Update(TDomain alert, string request, object fields, Action<TDomain> apply, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<ServerResult>();
            _ = UpdateAsync(alert, request, fields, apply, cancellationToken, promise);
            return promise;
        }

        private async Task UpdateAsync(TDomain alert, string request, object fields, Action<TDomain> apply, IPublicCancellationToken cancellationToken,
                                       Promise<ServerResult> promise)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync(request, fields, cancellationToken);
            if (result.Succeed)
            {
                // Read builds a fresh object from the response, and apply copies it onto the alert
                // the caller holds, so existing references see the new values.
                apply(Read(result.Response));
                NotificationUpdated?.Invoke(alert);
            }

            // Completed with failures too, so the caller learns the outcome once the request
            // finishes.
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
                Items.Clear();
            }
        }

        private async Task LoadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync(_loadRequest, null, PublicCancellationToken.None);
            if (result.Succeed)
            {
                // Cleared right before filling, so a reload replaces the list rather than adding
                // to it.
                Items.Clear();
                foreach (JsonElement item in result.Response.GetProperty(_listName).EnumerateArray())
                {
                    Items.Add(Read(item));
                }

                // A failed load leaves readiness as it was.
                IsReady = true;
            }
        }
    }
}
