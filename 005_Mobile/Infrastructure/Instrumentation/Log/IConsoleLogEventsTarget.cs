namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// The platform's console (logcat on Android).
    /// </summary>
    public interface IConsoleLogEventsTarget : ILogEventsTarget
    {
    }
}
