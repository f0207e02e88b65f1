/*
 * Holds one account's threshold level and when it was last set. Update copies a newer reading's
 * level and time into this same instance, so code that already holds it sees the change, and then
 * raises Updated.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// Margin call alert of one trader account: raised when its margin level falls to MarginLevel; NotificationType
    /// names its threshold.
    /// </summary>
    public class CIdMarginCall : ICIdNotification
    {
        public CIdMarginCall(long ctidTraderAccountId, EmailAlertType notificationType, decimal marginLevel, DateTime utcLastUpdateTime)
        {
            NotificationType = notificationType;
            CtidTraderAccountId = ctidTraderAccountId;
            MarginLevel = marginLevel;
            UtcLastUpdateTime = utcLastUpdateTime;
        }

        public long CtidTraderAccountId { get; }

        /// <summary>
        /// Level and time have private setters, so after construction only Update changes them.
        /// </summary>
        public decimal MarginLevel { get; private set; }

        public DateTime UtcLastUpdateTime { get; private set; }

        public EmailAlertType NotificationType { get; }

        public event Action Updated;

        /// <summary>
        /// Account id and type are not checked against newMarginCall and stay as they were built.
        /// </summary>
        public void Update(CIdMarginCall newMarginCall)
        {
            MarginLevel = newMarginCall.MarginLevel;
            UtcLastUpdateTime = newMarginCall.UtcLastUpdateTime;
            Updated?.Invoke();
        }
    }
}
