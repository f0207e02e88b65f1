/*
 * Loads the linked account's transactions from the server and exposes them newest first, with
 * totals per type as text. The constructor subscribes to the account provider and starts a load at
 * once. Each account change starts another load, which sends a "GetTransactions" request, maps
 * each JSON item through Read and replaces the list through SetTransactions. A loading flag and
 * its event bracket every request, and Dispose ends the subscription.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Tasks;
using Common.Domain.Repositories;
using Common.Domain.Time;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    /// <summary>
    /// The current account's deposits and withdrawals from the server, newest first, with their totals; loaded
    /// again when the account changes.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(TransactionsTabViewModel))]
    public sealed class TransactionsTabViewModel : ViewModelBase, ITransactionsTabViewModel, ITitleProvider, ILoadingStatusProvider, IDisposable
    {
        private readonly ServerConnection _connection;
        private readonly ICIdMainConnectionManager _connectionManager;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly IUserTimeService _userTimeService;
        /// <summary>
        /// Starts empty so that Items and the totals work before the first load; the list is always
        /// replaced whole, never changed in place.
        /// </summary>
        private IReadOnlyList<TransactionViewModel> _items = new TransactionViewModel[0];
        private bool _isLoading;

        public TransactionsTabViewModel(ServerConnection connection, ICIdMainConnectionManager connectionManager,
            ICurrentLinkedAccountProvider accountProvider, IUserTimeService userTimeService)
        {
            _connection = connection;
            _connectionManager = connectionManager;
            _accountProvider = accountProvider;
            _userTimeService = userTimeService;
            LoadingStatusViewModel = new LoadingStatusViewModel(this);
            _accountProvider.CurrentLinkedAccount.Invalidated += OnAccountChanged;
            // Loads for the account that is already linked instead of waiting for the first change
            // event.
            OnAccountChanged();
        }

        public event Action IsLoadingChanged;

        public bool IsLoading => _isLoading;

        public string Title => "Transactions";

        public IReadOnlyList<TransactionViewModel> Items => _items;

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public string DepositText => Total(TransactionType.Deposit);

        public string WithdrawalText => Total(TransactionType.Withdrawal);

        public void SetTransactions(IEnumerable<TransactionViewModel> transactions)
        {
            _items = transactions.OrderByDescending(t => t.Date.Value).ToArray();
            // An empty property name tells listeners that every property changed, so Items,
            // DepositText and WithdrawalText are read again.
            RaisePropertyChanged(string.Empty);
        }

        public void Dispose()
        {
            _accountProvider.CurrentLinkedAccount.Invalidated -= OnAccountChanged;
            LoadingStatusViewModel.Dispose();
        }

        private void OnAccountChanged()
        {
            // The task is discarded, so nothing awaits the load; IsLoading is what shows that one
            // is running.
            _ = LoadAsync(_accountProvider.CurrentLinkedAccount.Value);
        }

        private async Task LoadAsync(ICIdTraderAccount account)
        {
            // With no linked account the list is cleared without a request and without raising the
            // loading flag.
            if (account == null)
            {
                SetTransactions(new TransactionViewModel[0]);
                return;
            }

            SetLoading(true);
            try
            {
                // The auth token is null when no user is logged in, and the request cannot be
                // cancelled.
                RequestResult<JsonElement> result = await _connection.SendAsync("GetTransactions",
                    new { authToken = _connectionManager.LoggedInUser?.AuthToken, accountId = account.CtidTraderAccountId },
                    System.Threading.CancellationToken.None);
                // On a failed result the previous list stays as it is, and the finally block still
                // clears the loading flag.
                if (result.Succeed)
                {
                    SetTransactions(result.Response.GetProperty("transactions").EnumerateArray().Select(Read).ToArray());
                }
            }
            finally
            {
                SetLoading(false);
            }
        }

        private TransactionViewModel Read(JsonElement item)
        {
            decimal amount = item.GetProperty("amount").GetDecimal();
            // The note is kept only when "comment" is a JSON string; a missing, null or numeric
            // value gives null.
            string comment = item.TryGetProperty("comment", out JsonElement note) && note.ValueKind == JsonValueKind.String ? note.GetString() : null;
            // The server sends UTC, and it is moved into the user's time before SetTransactions
            // sorts on it. A zero amount counts as a deposit.
            return new TransactionViewModel(_userTimeService.UtcToUserTime(item.GetProperty("timeUtc").GetDateTime()),
                amount >= 0 ? TransactionType.Deposit : TransactionType.Withdrawal, amount, comment);
        }

        private void SetLoading(bool isLoading)
        {
            _isLoading = isLoading;
            IsLoadingChanged?.Invoke();
        }

        private string Total(TransactionType type)
        {
            // Amounts are unsigned, so the withdrawal total is positive. Withdrawals of 100 and
            // 50.25 give "150.25", and no rows of that type give "0.00".
            return _items.Where(t => t.Type == type).Sum(t => t.Amount).ToString("#,0.00", CultureInfo.CurrentCulture);
        }
    }
}
