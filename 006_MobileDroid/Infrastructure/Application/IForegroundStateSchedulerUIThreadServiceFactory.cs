namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// Makes schedulers that run UI work only while the app is in the foreground.
    /// </summary>
    public interface IForegroundStateSchedulerUIThreadServiceFactory
    {
    }
}
