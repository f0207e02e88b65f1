namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    /// <summary>
    /// Reports the user's progress through the tutorial to analytics while it runs.
    /// </summary>
    public interface ITutorialAnalyticDaemon
    {
    }
}
