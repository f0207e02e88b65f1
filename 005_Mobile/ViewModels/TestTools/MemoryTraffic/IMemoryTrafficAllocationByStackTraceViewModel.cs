/*
 * Read-only counts of one type's allocations that came from a single stack trace.
 */
namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationByStackTraceViewModel
    {
        string StackTrace { get; }

        int TotalAllocations { get; }

        int TotalCollections { get; }

        int Remaining { get; }
    }
}
