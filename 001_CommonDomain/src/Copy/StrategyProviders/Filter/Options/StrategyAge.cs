/*
 * Minimum strategy age choices for filtering the strategy list.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyAge
    {
        Any,
        MoreThanMonth,
        MoreThanThreeMonths,
        MoreThanSixMonths,
        MoreThanYear
    }
}
