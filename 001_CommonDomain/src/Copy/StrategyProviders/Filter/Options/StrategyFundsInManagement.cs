/*
 * Choices for filtering strategies by the funds they have in management.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyFundsInManagement
    {
        Any,
        MoreThan1000,
        MoreThan10000,
        MoreThan100000
    }
}
