/*
 * Reports whether a debugger is attached; while one is, logging keeps every level.
 */
namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState
{
    public interface IApplicationDebugStateProvider
    {
        bool IsDebuggerAttached { get; }
    }
}
