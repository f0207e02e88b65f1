namespace Common.Domain.Analytic.Events
{
    /// <summary>
    /// Sent only while a user is signed in.
    /// </summary>
    public interface IAnalyticLoggedInEvent : IAnalyticEvent
    {
    }
}
