/*
 * The allocations tab: each refresh snapshots the recorder, groups the snapshot by type name and
 * builds one row per type. Each row's details command navigates to a details page built from that
 * row and the shared clipboard service.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools.Clipboard;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    /// <summary>
    /// The recorded allocations by type; details show them by stack trace.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MemoryTrafficReportTestToolAllocationsTabViewModel))]
    public sealed class MemoryTrafficReportTestToolAllocationsTabViewModel
        : MemoryTrafficListViewModelBase<MemoryTrafficAllocationViewModel>, IMemoryTrafficReportTestToolAllocationsTabViewModel
    {
        private readonly IClipboardService _clipboardService;
        private readonly INavigationService _navigationService;

        public MemoryTrafficReportTestToolAllocationsTabViewModel(IClipboardService clipboardService, INavigationService navigationService)
            : base(clipboardService)
        {
            _clipboardService = clipboardService;
            _navigationService = navigationService;
            // Runs once the services are stored, since the base constructor leaves the first
            // refresh to this point.
            Refresh();
        }

        public string Title => "Allocations";

        public IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations => Items;

        protected override IEnumerable<MemoryTrafficAllocationViewModel> CreateItems()
        {
            // The recorder keeps short type names, so like-named types from different namespaces
            // share one row.
            return MemoryTrafficRecorder.Allocations
                .GroupBy(a => a.TypeName)
                .Select(g => new MemoryTrafficAllocationViewModel(g.Key, g.ToList(), ShowDetails));
        }

        protected override void OnItemsChanged()
        {
            RaisePropertyChanged(nameof(Allocations));
        }

        private void ShowDetails(MemoryTrafficAllocationViewModel allocation)
        {
            // The details page is passed as a factory; it groups this row's allocations, which
            // were fixed at this tab's last refresh.
            _navigationService.Navigate(() => new MemoryTrafficAllocationDetailsViewModel(allocation, _clipboardService));
        }
    }
}
