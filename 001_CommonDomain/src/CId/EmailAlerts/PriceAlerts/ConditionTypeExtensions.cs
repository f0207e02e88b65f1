using System;

namespace Common.Domain.CId.EmailAlerts.PriceAlerts
{
    public static class ConditionTypeExtensions
    {
        /// <summary>The sign written between the quote and the price of an alert: ≥ or ≤.</summary>
        public static char ToChar(this ConditionType conditionType)
        {
            switch (conditionType)
            {
                case ConditionType.GreaterOrEqual:
                    return '≥';
                case ConditionType.LessOrEqual:
                    return '≤';
                default:
                    throw new ArgumentOutOfRangeException(nameof(conditionType), conditionType, null);
            }
        }
    }
}
