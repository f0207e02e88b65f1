using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// Service for EmailStatement email alert manipulations
    /// </summary>
    public interface IEmailStatementAlertService : IReadyStatusProvider
    {
        /// <summary>
        /// Changed value EmailStatement email alert of current user
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        IPromise<ServerResult> ModifyEmailStatementAlert(bool value);
    }
}
