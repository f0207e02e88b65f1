/*
 * Whether the chart tutorial started automatically or manually, for analytics events.
 */
namespace Common.Domain.Analytic.Events
{
    public enum ChartTutorialStartedMethod
    {
        Automatically,
        Manual
    }
}
