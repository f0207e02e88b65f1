/*
 * Holds one group of allocations that share a stack trace; the list goes to MemoryTrafficCounts,
 * which supplies the counts.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// The allocations of one type made from one stack trace.
    /// </summary>
    public sealed class MemoryTrafficAllocationByStackTraceViewModel : MemoryTrafficCounts, IMemoryTrafficAllocationByStackTraceViewModel
    {
        public MemoryTrafficAllocationByStackTraceViewModel(string stackTrace, IReadOnlyList<MemoryTrafficRecorder.Allocation> allocations)
            : base(allocations)
        {
            StackTrace = stackTrace;
        }

        public string StackTrace { get; }

        /// <summary>
        /// Copy to clipboard joins these strings, so each copied entry spans the counts line plus
        /// every line of the trace.
        /// </summary>
        public override string ToString() => $"allocated {TotalAllocations}, collected {TotalCollections}, remaining {Remaining}\n{StackTrace}";
    }
}
