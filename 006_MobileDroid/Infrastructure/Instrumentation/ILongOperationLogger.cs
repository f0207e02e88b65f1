namespace Mobile.Droid.Infrastructure.Instrumentation
{
    /// <summary>
    /// Logs operations on the UI thread that took too long.
    /// </summary>
    public interface ILongOperationLogger
    {
    }
}
