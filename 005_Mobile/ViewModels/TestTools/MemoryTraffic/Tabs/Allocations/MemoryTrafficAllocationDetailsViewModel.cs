/*
 * Details page for one type: it regroups that row's allocations by exact stack trace text, one row
 * per distinct trace, and relies on the list base for filtering, sorting and copying. Its filter
 * and order start at their defaults, not at the tab's.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.TestTools.Clipboard;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    /// <summary>
    /// The allocations of one type, by the stack trace that made them.
    /// </summary>
    public sealed class MemoryTrafficAllocationDetailsViewModel
        : MemoryTrafficListViewModelBase<MemoryTrafficAllocationByStackTraceViewModel>, IMemoryTrafficAllocationDetailsViewModel
    {
        private readonly MemoryTrafficAllocationViewModel _allocation;

        public MemoryTrafficAllocationDetailsViewModel(MemoryTrafficAllocationViewModel allocation, IClipboardService clipboardService)
            : base(clipboardService)
        {
            _allocation = allocation;
            // Called only after _allocation is set, because Refresh calls CreateItems, which reads
            // it.
            Refresh();
        }

        public string AnalyticScreenId => "MemoryTrafficAllocationDetails";

        public IReadOnlyList<IMemoryTrafficAllocationByStackTraceViewModel> AllocationsByStackTrace => Items;

        protected override IEnumerable<MemoryTrafficAllocationByStackTraceViewModel> CreateItems()
        {
            // Example: three allocations where two share a trace give two rows, holding two and
            // one allocation.
            return _allocation.Allocations
                .GroupBy(a => a.StackTrace)
                .Select(g => new MemoryTrafficAllocationByStackTraceViewModel(g.Key, g.ToList()));
        }

        protected override void OnItemsChanged()
        {
            RaisePropertyChanged(nameof(AllocationsByStackTrace));
        }
    }
}
