namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// An event sent to analytics.
    /// </summary>
    public interface IAnalyticEvent
    {
    }
}
