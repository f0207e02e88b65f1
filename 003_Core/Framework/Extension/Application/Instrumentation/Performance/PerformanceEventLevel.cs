namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    /// <summary>
    /// How much a measure matters; the test tools can show only the more important ones.
    /// </summary>
    public enum PerformanceEventLevel
    {
        Normal,
        Medium
    }
}
