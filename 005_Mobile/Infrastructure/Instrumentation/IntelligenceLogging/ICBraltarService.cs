using System.Collections.Generic;
using Mobile.Infrastructure.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    /// The troubleshooting log: keeps the latest log events of this run for a report.
    /// </summary>
    public interface ICBraltarService : ILogEventsTarget
    {
        IReadOnlyList<RenderedLogEvent> RecentEvents { get; }
    }
}
