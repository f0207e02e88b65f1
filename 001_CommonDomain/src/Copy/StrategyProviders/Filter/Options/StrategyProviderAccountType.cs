/*
 * Choices for filtering strategy providers by live, demo or any account.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyProviderAccountType
    {
        All,
        Live,
        Demo
    }
}
