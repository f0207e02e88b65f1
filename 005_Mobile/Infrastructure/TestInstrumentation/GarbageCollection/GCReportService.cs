using System;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.TestInstrumentation.GarbageCollection
{
    /// <summary>
    /// Test tool: logs the garbage collections per generation and the managed heap size every
    /// half minute, from its creation on.
    /// </summary>
    public sealed class GCReportService : IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GCReportService));
        private static readonly TimeSpan _period = TimeSpan.FromSeconds(30);

        private readonly Timer _timer;

        public GCReportService()
        {
            _timer = new Timer(_ => Report(), null, TimeSpan.Zero, _period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        private static void Report()
        {
            _logger.Info($"GC gen0 {GC.CollectionCount(0)}, gen1 {GC.CollectionCount(1)}, gen2 {GC.CollectionCount(2)}, heap {GC.GetTotalMemory(false) / 1024} KB");
        }
    }
}
