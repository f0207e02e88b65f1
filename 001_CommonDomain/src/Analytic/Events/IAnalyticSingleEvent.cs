namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// Sent once per app session.
    /// </summary>
    public interface IAnalyticSingleEvent : IAnalyticEvent
    {
    }
}
