/*
 * Time ranges for which a strategy's ROI can be requested.
 */
namespace Common.Domain.Copy.Roi
{
    public enum StrategyRoiPeriod
    {
        AllTime,
        OneMonth,
        ThreeMonths,
        SixMonths,
        OneYear
    }
}
