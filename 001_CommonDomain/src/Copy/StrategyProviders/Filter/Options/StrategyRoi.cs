/*
 * Choices for filtering strategies by ROI, from any up to the highest band.
 */
namespace Common.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyRoi
    {
        Any,
        Positive,
        MoreThan10Percent,
        MoreThan50Percent,
        MoreThan100Percent
    }
}
