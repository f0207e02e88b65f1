namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// Logs how much memory the process has left.
    /// </summary>
    public interface IFreeMemoryLogger
    {
    }
}
