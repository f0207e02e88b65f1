using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Account.Events;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Accounts.Services
{
    /// <summary>
    /// Reads and creates the signed-in user's trading accounts on the server; names and hidden flags are kept on the device.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(TradingAccountsService))]
    public class TradingAccountsService
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } };

        private readonly ServerConnection _connection;
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly IAccountCreatedEventSource _accountCreatedEventSource;
        private readonly HashSet<long> _hiddenAccountIds = new HashSet<long>();
        private readonly Dictionary<long, string> _accountNames = new Dictionary<long, string>();
        private readonly Dictionary<long, string> _sharedWith = new Dictionary<long, string>();

        public TradingAccountsService(ServerConnection connection, ICIdMainConnectionManager connectionManager, IAccountCreatedEventSource accountCreatedEventSource)
        {
            _connection = connection;
            _loggedInUserService = connectionManager;
            _accountCreatedEventSource = accountCreatedEventSource;
            connectionManager.Connected += () => AccountsChanged?.Invoke();
        }

        public event Action AccountsChanged;

        /// <summary>The signed-in user's accounts; none while nobody is signed in.</summary>
        public async Task<IReadOnlyList<LinkedTraderAccount>> GetAccountsAsync()
        {
            if (AuthToken == null)
            {
                return Array.Empty<LinkedTraderAccount>();
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetAccounts", new { authToken = AuthToken }, CancellationToken.None);
            if (!result.Succeed)
            {
                throw new InvalidOperationException(result.Error?.Description ?? result.Error?.ErrorCode);
            }

            LinkedTraderAccount[] accounts = result.Response.GetProperty("accounts").Deserialize<LinkedTraderAccount[]>(Options);
            foreach (LinkedTraderAccount account in accounts)
            {
                if (_accountNames.TryGetValue(account.CtidTraderAccountId, out string name))
                {
                    account.AccountName = name;
                }

                if (_sharedWith.TryGetValue(account.CtidTraderAccountId, out string sharedWith))
                {
                    account.SharedWith = sharedWith;
                }
            }

            return accounts;
        }

        /// <summary>Returns the server's error, or null once the account exists.</summary>
        public async Task<Error> CreateAccountAsync(bool isLive, string depositCurrency, int leverage, decimal deposit)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("CreateAccount",
                new { authToken = AuthToken, isLive, depositCurrency, leverage, balance = deposit }, CancellationToken.None);
            if (result.Succeed)
            {
                AccountsChanged?.Invoke();
                _accountCreatedEventSource.Raise(new AccountCreatedEventArgs(result.Response.Deserialize<CIdTraderAccount>(Options)));
            }

            return result.Succeed ? null : result.Error;
        }

        public bool IsHidden(long accountId) => _hiddenAccountIds.Contains(accountId);

        public void SetHidden(long accountId, bool isHidden)
        {
            if (isHidden ? _hiddenAccountIds.Add(accountId) : _hiddenAccountIds.Remove(accountId))
            {
                AccountsChanged?.Invoke();
            }
        }

        public void Rename(long accountId, string name)
        {
            _accountNames[accountId] = name;
            AccountsChanged?.Invoke();
        }

        /// <summary>Shares the account with another user, by e-mail or id, or revokes it with null.</summary>
        public void SetSharedWith(long accountId, string emailOrId)
        {
            if (emailOrId == null)
            {
                _sharedWith.Remove(accountId);
            }
            else
            {
                _sharedWith[accountId] = emailOrId;
            }

            AccountsChanged?.Invoke();
        }

        private string AuthToken => _loggedInUserService.LoggedInUser?.AuthToken;
    }
}
