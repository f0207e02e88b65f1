using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Copy;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// Switches the e-mailed statements of the user's copying accounts on the copy trading service; ready
    /// while the user is signed in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IEmailStatementAlertService))]
    public class EmailStatementAlertService : ReadyStatusWrapper, IEmailStatementAlertService
    {
        private readonly CopyTradingConnection _connection;

        public EmailStatementAlertService(CopyTradingConnection connection)
            : base(connection)
        {
            _connection = connection;
        }

        public IPromise<ServerResult> ModifyEmailStatementAlert(bool value)
        {
            var promise = new Promise<ServerResult>();
            _connection.SendAsync("SetEmailStatements", new { enabled = value }, PublicCancellationToken.None)
                .ContinueWith(task => promise.RaiseCompleted(task.IsCompletedSuccessfully ? new ServerResult(task.Result.Error) : new ServerResult(false, null)));
            return promise;
        }
    }
}
