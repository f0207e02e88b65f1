/*
 * Keeps a local copy of the signed-in user's price alerts in step with the server and turns quote
 * changes into triggers. Whenever the connection becomes ready, the whole list is fetched again
 * and replaces the local one; when it stops being ready, the list is emptied. Add, update and
 * remove each send one request, change the local list only after the server succeeds, and then
 * raise Updated. Every quote change for a symbol checks that symbol's alerts against the current
 * bid and ask. Each reached alert is dropped locally, announced as triggered, and deleted on the
 * server without waiting for the reply.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The user's price alerts on the server, loaded once signed in. An alert whose price the market
    /// reaches is triggered and deleted.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdPriceAlertsRepository), typeof(IPriceAlertService))]
    public sealed class PriceAlertRepository : ICIdPriceAlertsRepository, IPriceAlertService
    {
        private readonly CopyTradingConnection _connection;
        private readonly ISymbolQuoteSource _quoteSource;
        /// <summary>
        /// Holds only PriceAlert objects built by Read, which OnQuotesChanged relies on when it
        /// filters with OfType.
        /// </summary>
        private readonly RepositoryItemsCollection<IPriceAlert> _alerts = new RepositoryItemsCollection<IPriceAlert>();
        private bool _isLoading;

        public PriceAlertRepository(CopyTradingConnection connection, ISymbolQuoteSource quoteSource)
        {
            _connection = connection;
            _quoteSource = quoteSource;
            _connection.IsReadyChanged += OnConnectionReadyChanged;
            _quoteSource.QuotesChanged += OnQuotesChanged;
            // Called once here so that a repository created while the connection is already ready
            // loads at once instead of waiting for the next change.
            OnConnectionReadyChanged();
        }

        public event Action<IPriceAlert> NotificationUpdated;

        public event Action<IPriceAlert> PriceAlertTriggered;

        public event Action<IPriceAlert> PriceAlertDeleted;

        public event Action Updated;

        public event Action IsLoadingChanged;

        public IRepositoryItems<IPriceAlert> Notifications => _alerts;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    IsLoadingChanged?.Invoke();
                }
            }
        }

        /// <summary>
        /// Returns the id the server gave the new alert, or null when the request fails. Enums
        /// travel as their names and come back through Read, so the local alert holds the server's
        /// values.
        /// </summary>
        public async Task<long?> AddPriceAlertAsync(string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("AddPriceAlert", new
            {
                symbolName,
                quoteType = quoteType.ToString(),
                conditionType = conditionType.ToString(),
                price,
                alertMessage,
                showAlert
            }, cancellationToken);
            if (!result.Succeed)
            {
                return null;
            }

            PriceAlert alert = Read(result.Response);
            _alerts.Add(alert);
            Updated?.Invoke();
            return alert.Id;
        }

        public async Task<bool> UpdatePriceAlertAsync(IPriceAlert domainObject, decimal price, ConditionType conditionType, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("UpdatePriceAlert", new { id = domainObject.Id, price, conditionType = conditionType.ToString() }, cancellationToken);
            if (!result.Succeed)
            {
                return false;
            }

            // The existing object is updated in place, so anyone holding it sees the new price and
            // condition; NotificationUpdated goes out before the list-wide Updated.
            domainObject.UpdateFrom(Read(result.Response));
            NotificationUpdated?.Invoke(domainObject);
            Updated?.Invoke();
            return true;
        }

        public async Task RemovePriceAlertAsync(IPriceAlert domainObject, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("RemovePriceAlert", new { id = domainObject.Id }, cancellationToken);
            // Events are raised only if the server agreed and the alert was still listed, so an
            // alert already removed by a trigger is not reported as deleted a second time.
            if (result.Succeed && _alerts.Remove(domainObject))
            {
                PriceAlertDeleted?.Invoke(domainObject);
                Updated?.Invoke();
            }
        }

        public void Dispose()
        {
            _connection.IsReadyChanged -= OnConnectionReadyChanged;
            _quoteSource.QuotesChanged -= OnQuotesChanged;
        }

        private void OnConnectionReadyChanged()
        {
            if (_connection.IsReady)
            {
                _ = LoadAsync();
            }
            else
            {
                _alerts.Clear();
            }
        }

        private async Task LoadAsync()
        {
            IsLoading = true;
            try
            {
                RequestResult<JsonElement> result = await _connection.SendAsync("GetPriceAlerts", null, PublicCancellationToken.None);
                if (result.Succeed)
                {
                    // The old list is cleared only after a successful reply; a failed reload keeps
                    // what was shown and raises no Updated.
                    _alerts.Clear();
                    foreach (JsonElement item in result.Response.GetProperty("priceAlerts").EnumerateArray())
                    {
                        _alerts.Add(Read(item));
                    }

                    Updated?.Invoke();
                }
            }
            finally
            {
                // Reset in finally, so IsLoading returns to false even when the request or the
                // parsing throws.
                IsLoading = false;
            }
        }

        private void OnQuotesChanged(string symbolName)
        {
            if (!_quoteSource.TryGetQuotes(symbolName, out Quote bid, out Quote ask))
            {
                return;
            }

            // ToArray takes a snapshot because the loop removes items from the collection it would
            // otherwise still be enumerating.
            foreach (PriceAlert alert in _alerts.OfType<PriceAlert>().Where(a => a.SymbolName == symbolName && a.IsReachedBy(bid.Price, ask.Price)).ToArray())
            {
                // Remove returns false when the alert has already left the list, and then nothing
                // is raised or sent.
                if (_alerts.Remove(alert))
                {
                    PriceAlertTriggered?.Invoke(alert);
                    Updated?.Invoke();
                    // The server delete is fired without awaiting, and its result is not checked.
                    _ = _connection.SendAsync("RemovePriceAlert", new { id = alert.Id }, PublicCancellationToken.None);
                }
            }
        }

        /// <summary>
        /// Every listed property must be present with the right JSON kind, and the enum fields must
        /// hold a member name; otherwise GetProperty, the Get calls or Enum.Parse throw.
        /// </summary>
        private static PriceAlert Read(JsonElement item)
        {
            return new PriceAlert(
                item.GetProperty("id").GetInt64(),
                item.GetProperty("symbolName").GetString(),
                Enum.Parse<QuoteType>(item.GetProperty("quoteType").GetString()),
                Enum.Parse<ConditionType>(item.GetProperty("conditionType").GetString()),
                item.GetProperty("price").GetDecimal(),
                item.GetProperty("alertMessage").GetString(),
                item.GetProperty("showAlert").GetBoolean());
        }
    }
}
