/*
 * Takes the pending server-result promise of a margin-call update.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IMarginCallNotificationService
    {
        void OnUpdateMarginCall(IPromise<ServerResult> updatePromise);
    }
}
