/*
 * Contract of the per-trace details page for one type: its rows, the current filter and sort
 * state, and commands to toggle the filter, switch the order and copy the rows.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public interface IMemoryTrafficAllocationDetailsViewModel : INavigatableViewModel
    {
        IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel> AllocationsByStackTrace { get; }

        bool IsFullyCollectedVisible { get; }

        MemoryTrafficTestToolAllocationsSortingOrder SortingOrder { get; }

        IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

        IMobileCommand SwitchSortingOrderCommand { get; }

        IMobileCommand CopyToClipboardCommand { get; }
    }
}
