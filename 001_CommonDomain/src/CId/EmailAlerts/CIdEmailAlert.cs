/*
 * Holds one alert kind's e-mail and push switches. The kind never changes, while Update takes the
 * other three values from a newer copy and raises Updated so views refresh.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The user's e-mail and push switches of one alert kind, as the server keeps them.
    /// </summary>
    public sealed class CIdEmailAlert : ICIdEmailAlert
    {
        public CIdEmailAlert(EmailAlertType notificationType, bool sendEmail, bool sendPush, DateTime utcLastUpdateTime)
        {
            NotificationType = notificationType;
            SendEmail = sendEmail;
            SendPush = sendPush;
            UtcLastUpdateTime = utcLastUpdateTime;
        }

        public event Action Updated;

        public EmailAlertType NotificationType { get; }

        public bool SendEmail { get; private set; }

        public bool SendPush { get; private set; }

        public DateTime UtcLastUpdateTime { get; private set; }

        /// <summary>
        /// Keeps the other's timestamp instead of the current time, and Updated fires even when
        /// nothing differs.
        /// </summary>
        public void Update(ICIdEmailAlert newEmailAlert)
        {
            SendEmail = newEmailAlert.SendEmail;
            SendPush = newEmailAlert.SendPush;
            UtcLastUpdateTime = newEmailAlert.UtcLastUpdateTime;
            Updated?.Invoke();
        }
    }
}
