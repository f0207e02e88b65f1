/*
 * An in-memory log target. OnLogEvent appends and trims under a lock, and RecentEvents returns an
 * array copied under the same lock, so readers never see a half-trimmed queue.
 */
using System.Collections.Generic;
using Common.Domain.Application;
using Mobile.Infrastructure.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    /// Keeps at most <see cref="IInstrumentationConfigurationService.MemoryLogMaxMessages"/> events,
    /// dropping the oldest.
    /// </summary>
    public class CBraltarService : ICBraltarService
    {
        private readonly Queue<RenderedLogEvent> _events = new Queue<RenderedLogEvent>();
        private readonly int _maxEvents;
        private readonly object _sync = new object();

        public CBraltarService(IInstrumentationConfigurationService instrumentationConfigurationService)
        {
            // Read once at construction, so later changes to the setting have no effect. A limit
            // of zero or less empties the queue after every event.
            _maxEvents = instrumentationConfigurationService.MemoryLogMaxMessages;
        }

        public IReadOnlyList<RenderedLogEvent> RecentEvents
        {
            get
            {
                lock (_sync)
                {
                    return _events.ToArray();
                }
            }
        }

        public void OnLogEvent(RenderedLogEvent newLogEvent)
        {
            lock (_sync)
            {
                _events.Enqueue(newLogEvent);
                // Example: with a limit of 3, after five events the queue holds the third, fourth
                // and fifth.
                while (_events.Count > _maxEvents)
                {
                    _events.Dequeue();
                }
            }
        }
    }
}
