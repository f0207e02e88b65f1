/*
 * Read-only row of one type's allocation counts, with a command that opens the per-trace details.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficAllocationViewModel
    {
        string TypeName { get; }

        int TotalAllocations { get; }

        int TotalCollections { get; }

        int Remaining { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
