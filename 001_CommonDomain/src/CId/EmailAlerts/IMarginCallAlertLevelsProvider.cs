/*
 * Maps each margin-call level index to a name, a default level and an alert type, and lists which
 * indexes are allowed.
 */
using Common.Domain.CId.Account;
using System.Collections.Generic;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IMarginCallAlertLevelsProvider
    {
        string GetNameByIndex(int index);
        decimal GetDefaultLevelByIndex(int index);
        IEnumerable<int> GetAllowedIndexes();
        EmailAlertType GetEmailAlertTypeByIndex(int index);
    }
}
