/*
 * Receives each rendered log event that LogService delivers.
 */
namespace Mobile.Infrastructure.Instrumentation.Log
{
    public interface ILogEventsTarget
    {
        void OnLogEvent(RenderedLogEvent newLogEvent);
    }
}
