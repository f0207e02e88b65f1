/*
 * Maps threshold indexes 0, 1 and 2 to a display name, a default level and an alert kind, through
 * two arrays kept in the same order.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// Three margin call thresholds a trading account has, at 150, 100 and 80 % until the user sets another level.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IMarginCallAlertLevelsProvider))]
    public sealed class MarginCallAlertLevelsProvider : IMarginCallAlertLevelsProvider
    {
        private static readonly decimal[] _defaultLevels = { 150m, 100m, 80m };
        private static readonly EmailAlertType[] _types = { EmailAlertType.MarginLevelThreshold1, EmailAlertType.MarginLevelThreshold2, EmailAlertType.MarginLevelThreshold3 };

        public string GetNameByIndex(int index)
        {
            // Names count from one: index 0 gives the margin level label followed by 1.
            return $"{MobileStrings.MarginLevel} {index + 1}";
        }

        public decimal GetDefaultLevelByIndex(int index)
        {
            // Indexes outside 0 to 2 throw from the array; GetAllowedIndexes lists the valid ones.
            return _defaultLevels[index];
        }

        public IEnumerable<int> GetAllowedIndexes()
        {
            return new[] { 0, 1, 2 };
        }

        public EmailAlertType GetEmailAlertTypeByIndex(int index)
        {
            return _types[index];
        }
    }
}
