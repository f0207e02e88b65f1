/*
 * Describes a notification keyed by alert type, with an update time and an Updated event. Email
 * alerts add email and push flags and an in-place Update.
 */
using Common.Domain.CId.Account;
using Common.Domain.Trading;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICIdNotification : IHasUtcLastUpdateTime
    {
        EmailAlertType NotificationType { get; }

        event System.Action Updated;
    }

    public interface ICIdEmailAlert : ICIdNotification
    {
        bool SendEmail { get; }
        bool SendPush { get; }

        void Update(ICIdEmailAlert newEmailAlert);
    }
}
