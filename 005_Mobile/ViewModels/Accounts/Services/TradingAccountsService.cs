/*
 * Talks to the copy-trading connection and the account controllers for the account screens, and
 * tells those screens when to reload. AccountsChanged is raised when the main connection connects
 * or stops being ready, when an account is created, and after a hide toggle or rename completes.
 * Listeners then call GetAccountsAsync. Account creation turns the controllers' success and
 * failure events into a single awaitable result.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Account.Events;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Accounts.Services
{
    /// <summary>
    /// Reads, creates, renames and hides the signed-in user's trading accounts on the server, which keeps each account's
    /// mode (hedged or netted), swap-free flag, name and hidden flag.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(TradingAccountsService))]
    public class TradingAccountsService
    {
        /// <summary>
        /// Property names match regardless of case, and enum values are read from their names
        /// rather than from numbers.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } };

        private readonly CopyTradingConnection _connection;
        private readonly ICreateDemoTraderAccountController _createDemoController;
        private readonly ICreateLiveTraderAccountController _createLiveController;
        private readonly ICIdTraderAccountEditService _editService;

        public TradingAccountsService(CopyTradingConnection connection, ICIdMainConnectionManager connectionManager, IAccountCreatedEventSource accountCreatedEventSource,
                                      ICreateDemoTraderAccountController createDemoController, ICreateLiveTraderAccountController createLiveController,
                                      ICIdTraderAccountEditService editService)
        {
            _connection = connection;
            _createDemoController = createDemoController;
            _createLiveController = createLiveController;
            _editService = editService;
            connectionManager.Connected += () => AccountsChanged?.Invoke();
            connectionManager.NotReady += () => AccountsChanged?.Invoke();
            accountCreatedEventSource.AccountCreated += args => AccountsChanged?.Invoke();
        }

        public event Action AccountsChanged;

        /// <summary>The signed-in user's accounts; none while nobody is signed in.</summary>
        public async Task<IReadOnlyList<CIdTraderAccount>> GetAccountsAsync()
        {
            // No auth token means nobody is signed in, so no request is sent and an empty list is
            // returned.
            if (_connection.AuthToken == null)
            {
                return Array.Empty<CIdTraderAccount>();
            }

            RequestResult<JsonElement> result = await _connection.SendAsync("GetAccounts", null, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                // A failed request throws with the error's description, or with its code when
                // there is no description.
                throw new InvalidOperationException(result.Error?.Description ?? result.Error?.ErrorCode);
            }

            // Expects the response to carry the account array under "accounts". GetProperty throws
            // if that property is absent.
            return result.Response.GetProperty("accounts").Deserialize<CIdTraderAccount[]>(Options);
        }

        /// <summary>Opens the account; returns why it was not opened, or null once it exists.</summary>
        public Task<string> CreateAccountAsync(bool isLive, string depositCurrency, int leverage, decimal deposit, AccountArrangementType accountArrangementType, bool isSwapFree)
        {
            ICreateAccountController controller = isLive ? _createLiveController : _createDemoController;
            // Completes with null on success or with a message on failure.
            var created = new TaskCompletionSource<string>();
            void OnSucceeded(AccountCreatedArgs args) => Done(null);
            // Only an invalid deposit currency gets its own message; every other error maps to the
            // generic one.
            void OnFailed(CreateAccountError error) => Done(error == CreateAccountError.DepositCurrencyInvalid ? "Choose another deposit currency" : "The account could not be opened");
            void Done(string error)
            {
                controller.Succeeded -= OnSucceeded;
                controller.Failed -= OnFailed;
                // Detaching the handlers first stops a later creation's events from reaching this
                // call. TrySetResult ignores any outcome after the first.
                created.TrySetResult(error);
            }

            // The handlers are attached before Create is called, so an outcome raised
            // synchronously inside Create is still observed.
            controller.Succeeded += OnSucceeded;
            controller.Failed += OnFailed;
            if (isLive)
            {
                // Live creation takes no deposit amount, so the deposit argument is used only for
                // demo accounts.
                _createLiveController.Create(depositCurrency, leverage, accountArrangementType, isSwapFree, false, AccountCreationReason.Manual, null, null);
            }
            else
            {
                _createDemoController.Create(deposit, depositCurrency, leverage, accountArrangementType, isSwapFree, AccountCreationReason.Manual, null, null);
            }

            return created.Task;
        }

        public async Task ToggleHiddenAsync(ICIdTraderAccount account)
        {
            await _editService.ToggleIsHiddenAsync(account, PublicCancellationToken.None);
            // Raised only after the edit succeeds. A thrown edit skips this and propagates to the
            // caller.
            AccountsChanged?.Invoke();
        }

        public async Task RenameAsync(ICIdTraderAccount account, string name)
        {
            await _editService.UpdateAccountNameAsync(account, name, PublicCancellationToken.None);
            AccountsChanged?.Invoke();
        }
    }
}
