namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
    /// <summary>
    /// Turns domain events into in-app analytics events; created once at start, it listens by itself.
    /// </summary>
    public interface ICustomInAppEventHandler
    {
    }
}
