/*
 * Sends a rename or a hide-flag toggle for one trading account over the copy-trading connection,
 * then copies the account the server returns onto the caller's object. Both public methods build a
 * small request body keyed by the account's CtidTraderAccountId and pass it to SendAsync.
 * SendAsync throws when the server refuses. Otherwise it deserializes the reply with the
 * connection's shared options.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account
{
    /// <summary>
    /// Renames and hides the user's trading accounts on the server, which keeps the name and the hidden flag with the
    /// account; the account the app holds takes the server's answer. Ready while the user is signed in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdTraderAccountEditService))]
    public sealed class CIdTraderAccountEditService : ReadyStatusWrapper, ICIdTraderAccountEditService
    {
        private readonly CopyTradingConnection _connection;

        public CIdTraderAccountEditService(CopyTradingConnection connection)
            : base(connection)
        {
            _connection = connection;
        }

        public Task UpdateAccountNameAsync(ICIdTraderAccount cIdTraderAccount, string accountName, IPublicCancellationToken cancellationToken)
        {
            return SendAsync("RenameAccount", cIdTraderAccount, new { accountId = cIdTraderAccount.CtidTraderAccountId, accountName }, cancellationToken);
        }

        public Task ToggleIsHiddenAsync(ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken)
        {
            // No new value is sent: the request names only the account, and the resulting hidden
            // state reaches the object through the server's reply.
            return SendAsync("ToggleAccountHidden", cIdTraderAccount, new { accountId = cIdTraderAccount.CtidTraderAccountId }, cancellationToken);
        }

        private async Task SendAsync(string type, ICIdTraderAccount account, object fields, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync(type, fields, cancellationToken);
            if (!result.Succeed)
            {
                // The message is the error's description, or its code when there is no
                // description; with no error object both are null, and the exception keeps its
                // default message.
                throw new InvalidOperationException(result.Error?.Description ?? result.Error?.ErrorCode);
            }

            // Only the concrete CIdTraderAccount takes the server's values; any other
            // implementation of the interface is left as it was after a successful request.
            if (account is CIdTraderAccount edited)
            {
                edited.UpdateFrom(result.Response.Deserialize<CIdTraderAccount>(CopyTradingConnection.Options));
            }
        }
    }
}
