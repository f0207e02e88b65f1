/*
 * Minimum follower count choices for filtering the strategy list.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyFollowersAmount
    {
        Any,
        MoreThan10,
        MoreThan50,
        MoreThan100
    }
}
