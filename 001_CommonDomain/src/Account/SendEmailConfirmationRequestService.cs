using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account
{
    /// <summary>
    /// Asks the identity service to mail the signed-in user a link that confirms the user's e-mail; ready while the user
    /// is signed in. The profile loaded at sign-in tells whether the e-mail is confirmed.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ISendEmailConfirmationRequestService))]
    public sealed class SendEmailConfirmationRequestService : ReadyStatusWrapper, ISendEmailConfirmationRequestService
    {
        private readonly CopyTradingConnection _connection;

        public SendEmailConfirmationRequestService(CopyTradingConnection connection)
            : base(connection)
        {
            _connection = connection;
        }

        public async Task<(bool Success, Error Reason)> SendEmailConfirmationRequest(IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("SendEmailConfirmation", null, cancellationToken);
            return (result.Succeed, result.Error);
        }
    }
}
