/*
 * One row per type name on the allocations tab. The allocation list feeds MemoryTrafficCounts, and
 * the details command hands this row back to the tab, which opens the per-trace page from it.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// The allocations of one type.
    /// </summary>
    public sealed class MemoryTrafficAllocationViewModel : MemoryTrafficCounts, IMemoryTrafficAllocationViewModel
    {
        public MemoryTrafficAllocationViewModel(string typeName, IReadOnlyList<MemoryTrafficRecorder.Allocation> allocations, Action<MemoryTrafficAllocationViewModel> showDetails)
            : base(allocations)
        {
            TypeName = typeName;
            // The lambda passes the row itself, so the callback gets both its name and its
            // allocations.
            ShowDetailsCommand = new MobileCommand(() => showDetails(this));
        }

        public string TypeName { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public override string ToString() => $"{TypeName}: allocated {TotalAllocations}, collected {TotalCollections}, remaining {Remaining}";
    }
}
