/*
 * Keeps the bonus transactions of the current linked account. Reload runs when the connection's
 * readiness or the current account changes: it clears the list when there is no connection or
 * account, and otherwise starts an asynchronous load. LoadAsync requests the list by account id
 * and drops the reply if the request failed or the account changed in the meantime; otherwise it
 * replaces the items, raises RealizedBonusChanged and marks the repository ready. IsLoading is
 * true for the duration of each load.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Bonuses
{
    /// <summary>
    /// The bonus transactions of the current trading account, loaded from the server whenever the
    /// account changes. The realized bonus is what conversions have moved into the balance.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IBonusTransactionRepository), typeof(IRealizedBonusProvider))]
    public sealed class BonusTransactionRepository : ReadyStatusProviderBase, IBonusTransactionRepository, IRealizedBonusProvider
    {
        private readonly CopyTradingConnection _connection;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly TransactionItems _items = new TransactionItems();
        private bool _isLoading;

        public BonusTransactionRepository(CopyTradingConnection connection, ICurrentLinkedAccountProvider accountProvider)
        {
            _connection = connection;
            _accountProvider = accountProvider;
            _connection.IsReadyChanged += Reload;
            _accountProvider.CurrentLinkedAccount.Invalidated += Reload;
            // Runs once during construction, so the state matches the current connection and
            // account before any change event arrives.
            Reload();
        }

        public event Action IsLoadingChanged;

        public event Action RealizedBonusChanged;

        public IRepositoryItems<IBonusTransaction> Items => _items;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                // Setting the same value again raises no event.
                if (_isLoading != value)
                {
                    _isLoading = value;
                    IsLoadingChanged?.Invoke();
                }
            }
        }

        public decimal CalculateRealizedBonus()
        {
            // Sums only the conversions; conversions of 50 and 25 alongside a non-conversion of
            // 100 give 75, and an empty list gives 0.
            return _items.Where(t => t.IsConversion).Sum(t => t.Value);
        }

        private void Reload()
        {
            ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
            if (!_connection.IsReady || account == null)
            {
                // Clearing the list and dropping readiness together keep transactions from a
                // previous account or connection from being shown.
                _items.Set(Array.Empty<IBonusTransaction>());
                IsReady = false;
                return;
            }

            // Not awaited; the account id is captured now so that LoadAsync can tell whether the
            // account changed before the reply arrived.
            _ = LoadAsync(account.CtidTraderAccountId);
        }

        private async Task LoadAsync(long accountId)
        {
            IsLoading = true;
            try
            {
                RequestResult<JsonElement> result = await _connection.SendAsync("GetBonusTransactions", new { accountId }, PublicCancellationToken.None);
                // A failed or outdated reply returns without touching the items or readiness, so
                // the previous list stays in place.
                if (!result.Succeed || _accountProvider.CurrentLinkedAccount.Value?.CtidTraderAccountId != accountId)
                {
                    return;
                }

                // Each element must have all six properties; a missing one or an unknown bonusType
                // name throws before Set, and the list is then left unchanged.
                _items.Set(result.Response.GetProperty("bonusTransactions").EnumerateArray().Select(item => (IBonusTransaction)new BonusTransaction(
                    item.GetProperty("id").GetInt64(),
                    Enum.Parse<BonusType>(item.GetProperty("bonusType").GetString()),
                    item.GetProperty("note").GetString(),
                    item.GetProperty("isConversion").GetBoolean(),
                    item.GetProperty("value").GetDecimal(),
                    item.GetProperty("dateTime").GetDateTime())).ToArray());
                RealizedBonusChanged?.Invoke();
                IsReady = true;
            }
            finally
            {
                // Runs in finally, so IsLoading goes back to false even after an early return or
                // an exception.
                IsLoading = false;
            }
        }

        /// <summary>
        /// Exposes the base collection's Reset through Set, replacing all items at once.
        /// </summary>
        private sealed class TransactionItems : RepositoryItemsCollection<IBonusTransaction>
        {
            public void Set(IBonusTransaction[] transactions)
            {
                Reset(transactions);
            }
        }
    }
}
