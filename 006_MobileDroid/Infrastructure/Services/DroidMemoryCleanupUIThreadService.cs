/*
 * Subscribes in its constructor to the two memory-pressure events and answers each with a logged
 * GC.Collect call of matching strength.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Collects the young generations on a mild request and everything, compacted, on a full one.
    /// </summary>
    public class DroidMemoryCleanupUIThreadService : IDroidMemoryCleanupUIThreadService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidMemoryCleanupUIThreadService));

        public DroidMemoryCleanupUIThreadService(IDroidMemoryUIThreadEventsSource memoryEventsSource)
        {
            memoryEventsSource.MildMemoryCleanupRequired += OnMildMemoryCleanupRequired;
            memoryEventsSource.FullMemoryCleanupRequired += OnFullMemoryCleanupRequired;
        }

        private static void OnMildMemoryCleanupRequired()
        {
            _logger.Info("Mild memory cleanup");
            // Collects generations 0 and 1 in optimized mode, where the runtime may decide a
            // collection is not worth doing.
            GC.Collect(1, GCCollectionMode.Optimized);
        }

        private static void OnFullMemoryCleanupRequired()
        {
            _logger.Info("Full memory cleanup");
            // Collects all generations in forced, blocking and compacting mode, which holds the
            // calling thread until the collection finishes.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true, true);
        }
    }
}
