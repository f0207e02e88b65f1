namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// Sent without the user's identity.
    /// </summary>
    public interface IAnalyticAnonymousEvent : IAnalyticEvent
    {
    }
}
