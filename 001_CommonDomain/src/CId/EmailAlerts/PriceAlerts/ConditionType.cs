/*
 * Sets the direction of a price-alert comparison: at or above, or at or below the price.
 */
namespace Common.Domain.CId.EmailAlerts.PriceAlerts
{
    public enum ConditionType
    {
        GreaterOrEqual = 0,
        LessOrEqual = 1,
    }
}
