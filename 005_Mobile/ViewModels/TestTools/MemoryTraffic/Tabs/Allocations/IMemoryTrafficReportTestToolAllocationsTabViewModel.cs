/*
 * Contract of the allocations tab: rows by type, the fully-collected filter, the sort order and
 * commands that toggle, switch and copy, matching the details page's members.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public interface IMemoryTrafficReportTestToolAllocationsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations { get; }

        bool IsFullyCollectedVisible { get; }

        MemoryTrafficTestToolAllocationsSortingOrder SortingOrder { get; }

        IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

        IMobileCommand SwitchSortingOrderCommand { get; }

        IMobileCommand CopyToClipboardCommand { get; }
    }
}
