/*
 * Options for limited-risk margin calculation: Leverage, Gsl, or GslAndLeverage combining both.
 */
namespace Common.Domain.Account
{
    public enum LimitedRiskMarginCalculationStrategy
    {
        Leverage,
        Gsl,
        GslAndLeverage,
    }
}
