/*
 * Kinds of performance event; Default is the only value.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    public enum PerformanceEventKind
    {
        Default
    }
}
