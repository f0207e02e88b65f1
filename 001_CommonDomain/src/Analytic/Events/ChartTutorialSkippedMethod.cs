/*
 * How the chart tutorial was left: postponed, canceled or skipped; used as an analytics event
 * value.
 */
namespace Common.Domain.Analytic.Events
{
    public enum ChartTutorialSkippedMethod
    {
        Postponed,
        Canceled,
        Skipped
    }
}
