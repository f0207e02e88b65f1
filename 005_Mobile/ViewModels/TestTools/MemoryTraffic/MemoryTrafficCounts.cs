using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// The allocations of one group (a type or a stack trace): made, collected and remaining.
    /// </summary>
    public abstract class MemoryTrafficCounts
    {
        protected MemoryTrafficCounts(IReadOnlyList<MemoryTrafficRecorder.Allocation> allocations)
        {
            Allocations = allocations;
            TotalAllocations = allocations.Count;
            TotalCollections = allocations.Count(a => a.IsCollected);
        }

        public IReadOnlyList<MemoryTrafficRecorder.Allocation> Allocations { get; }

        public int TotalAllocations { get; }

        public int TotalCollections { get; }

        public int Remaining => TotalAllocations - TotalCollections;

        public bool IsFullyCollected => Remaining == 0;
    }
}
