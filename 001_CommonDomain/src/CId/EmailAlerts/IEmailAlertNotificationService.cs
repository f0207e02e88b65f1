/*
 * Takes the pending server-result promise of an email-alert update.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IEmailAlertNotificationService
    {
        void OnUpdateEmailAlert(IPromise<ServerResult> updatePromise);
    }
}
