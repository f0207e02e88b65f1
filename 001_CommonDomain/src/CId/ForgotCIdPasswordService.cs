/*
 * Starts a password reset request for an e-mail or login and hands back a promise that completes
 * when the server replies, with an error result on failure or cancellation.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId
{
    /// <summary>
    /// Asks the identity service to send a password reset link to the account's e-mail.
    /// </summary>
    [Export(typeof(IForgotCIdPasswordService))]
    public class ForgotCIdPasswordService : IForgotCIdPasswordService
    {
        private readonly ServerConnection _connection;

        public ForgotCIdPasswordService(ServerConnection connection)
        {
            _connection = connection;
        }

        public IPromise<ForgotPasswordResult> SendForgotPasswordRequestAsync(string emailOrCtId, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<ForgotPasswordResult>();
            SendAsync(emailOrCtId, cancellationToken, promise);
            return promise;
        }

        /// <summary>
        /// Declared async void so that SendForgotPasswordRequestAsync can return the promise before
        /// the request ends; the caller's value is sent under the name login.
        /// </summary>
        private async void SendAsync(string login, IPublicCancellationToken cancellationToken, Promise<ForgotPasswordResult> promise)
        {
            try
            {
                // The public token is passed on in its System.Threading form, which is what the
                // server connection takes.
                RequestResult<JsonElement> result = await _connection.SendAsync("ResetPassword", new { login }, cancellationToken.SystemThreadingToken);
                promise.RaiseCompleted(result.Succeed ? new ForgotPasswordResult() : new ForgotPasswordResult(result.Error));
            }
            catch (OperationCanceledException)
            {
                // Cancellation completes the promise with a Canceled error instead of leaving it
                // pending.
                promise.RaiseCompleted(new ForgotPasswordResult(new Error("Canceled", "The request was canceled")));
            }
        }
    }
}
