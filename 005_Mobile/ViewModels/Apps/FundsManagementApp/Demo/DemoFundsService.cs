/*
 * Sends demo deposit and withdrawal requests over the server connection. On success it sets the
 * account's balance from the "balance" field of the answer and raises Transferred with the signed
 * change. On failure it returns the server's error and changes nothing.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Demo
{
    /// <summary>
    /// Sends demo deposits and withdrawals to the server; the account's balance becomes the one the
    /// server answers with.
    /// </summary>
    [Export(typeof(IDemoFundsService), InstanceKind.SingleInstance)]
    public sealed class DemoFundsService : IDemoFundsService
    {
        private readonly ServerConnection _connection;
        private readonly ICIdMainConnectionManager _connectionManager;

        public DemoFundsService(ServerConnection connection, ICIdMainConnectionManager connectionManager)
        {
            _connection = connection;
            _connectionManager = connectionManager;
        }

        public event Action<ICIdTraderAccount, decimal> Transferred;

        public Task<Error> DepositAsync(ICIdTraderAccount account, decimal amount, string comment, IPublicCancellationToken cancellationToken)
        {
            return SendAsync("DepositDemo", account, amount, amount, comment, cancellationToken);
        }

        public Task<Error> WithdrawAsync(ICIdTraderAccount account, decimal amount, string comment, IPublicCancellationToken cancellationToken)
        {
            // The request carries the positive amount; only the change passed to Transferred is
            // negated, so withdrawing 50 reports -50.
            return SendAsync("WithdrawDemo", account, amount, -amount, comment, cancellationToken);
        }

        private async Task<Error> SendAsync(string type, ICIdTraderAccount account, decimal amount, decimal change, string comment, IPublicCancellationToken cancellationToken)
        {
            // Sends the logged-in user's token, the account id, the amount and the comment. With
            // nobody logged in, the token goes as null.
            RequestResult<JsonElement> result = await _connection.SendAsync(type,
                new { authToken = _connectionManager.LoggedInUser?.AuthToken, accountId = account.CtidTraderAccountId, amount, comment },
                cancellationToken.SystemThreadingToken);
            if (!result.Succeed)
            {
                return result.Error;
            }

            // The balance comes from the server's answer rather than a local adjustment. A missing
            // "balance" property makes GetProperty throw before the event is raised.
            account.UpdateBalance(result.Response.GetProperty("balance").GetDecimal());
            Transferred?.Invoke(account, change);
            // Null means success to callers.
            return null;
        }
    }
}
