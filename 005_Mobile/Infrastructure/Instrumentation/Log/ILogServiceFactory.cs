/*
 * Builds the log service for the application.
 */
namespace Mobile.Infrastructure.Instrumentation.Log
{
    public interface ILogServiceFactory
    {
        LogService Create();
    }
}
