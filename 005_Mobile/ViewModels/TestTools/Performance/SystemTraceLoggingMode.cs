namespace Mobile.ViewModels.TestTools.Performance
{
    public enum SystemTraceLoggingMode
    {
        /// <summary>Only a system trace section.</summary>
        ToTrace,

        /// <summary>A trace section and, in debug builds, a log line with the elapsed time.</summary>
        ONLY_ON_DEBUG,

        /// <summary>A trace section and a log line with the elapsed time.</summary>
        ToTraceLogAndStatistics,

        /// <summary>Like <see cref="ToTraceLogAndStatistics"/>, kept in production builds too.</summary>
        ProductionPerfomance
    }
}
