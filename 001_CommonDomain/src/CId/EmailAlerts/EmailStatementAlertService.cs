using System;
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
    [Export(InstanceKind.SingleInstance, typeof(IEmailStatementAlertService), typeof(EmailStatementAlertService))]
    public class EmailStatementAlertService : ReadyStatusWrapper, IEmailStatementAlertService
    {
        private readonly CopyTradingConnection _connection;

        public EmailStatementAlertService(CopyTradingConnection connection)
            : base(connection)
        {
            _connection = connection;
        }

        /// <summary>Raised with the switch's new value once the server took it.</summary>
        public event Action<bool> Modified;

        public IPromise<ServerResult> ModifyEmailStatementAlert(bool value)
        {
            var promise = new Promise<ServerResult>();
            _connection.SendAsync("SetEmailStatements", new { enabled = value }, PublicCancellationToken.None)
                .ContinueWith(task =>
                {
                    var result = task.IsCompletedSuccessfully ? new ServerResult(task.Result.Error) : new ServerResult(false, null);
                    if (result.Succeed)
                    {
                        Modified?.Invoke(value);
                    }

                    promise.RaiseCompleted(result);
                });
            return promise;
        }
    }
}
