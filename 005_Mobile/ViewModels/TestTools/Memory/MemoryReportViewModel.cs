/*
 * Builds a report of tracked objects made, by type, each with its growth since the report opened
 * before it. The report is led by rows for the managed heap and the live tracked-object count. The
 * per-type snapshot taken at construction is kept in a static field, so each report compares with
 * the previous one across instances. The rows can be limited to view model types, copied as text,
 * or shared through the first sharing service given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.MemoryProfiling;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.Clipboard;
using Mobile.ViewModels.TestTools.Sharing;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// The tracked objects made, by type, with the growth since the previous report, and the managed heap;
    /// shared where the platform offers sharing.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(MemoryReportViewModel))]
    public sealed class MemoryReportViewModel : ViewModelBase, INavigatableViewModel
    {
        /// <summary>
        /// Holds the snapshot of the last report made and is shared by all instances. It is empty
        /// before the first report, so that report shows every count as its growth.
        /// </summary>
        private static IReadOnlyDictionary<string, int> _previous = new Dictionary<string, int>();

        private readonly IReadOnlyDictionary<string, int> _created;
        private readonly IReadOnlyDictionary<string, int> _before;
        private bool _viewModelsOnly;
        private IReadOnlyList<MemoryReportRowViewModel> _items;

        public MemoryReportViewModel(IClipboardService clipboardService, IEnumerable<ITextSharingService> sharingServices)
        {
            _created = MemoryMonitorService.GetCreatedByType();
            // The order matters: the old snapshot becomes the baseline before this one takes its
            // place.
            _before = _previous;
            _previous = _created;
            _items = CreateItems();
            CopyCommand = new MobileCommand(() => clipboardService.SetText(ReportText));
            ITextSharingService sharingService = sharingServices.FirstOrDefault();
            // The share command can run only when a sharing service was given.
            ShareCommand = new MobileCommand(() => sharingService.Share("Memory report", ReportText), () => sharingService != null);
            ToggleShowViewModelsCommand = new MobileCommand(ToggleShowViewModels);
        }

        public string AnalyticScreenId => "MemoryReport";

        public IReadOnlyList<MemoryReportRowViewModel> Items
        {
            get => _items;
            private set => SetProperty(ref _items, value);
        }

        public IMobileCommand CopyCommand { get; }

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand ToggleShowViewModelsCommand { get; }

        /// <summary>
        /// Writes one line per row, from each row's string form, so the view model filter applies
        /// to the copied text too.
        /// </summary>
        private string ReportText => string.Join("\n", Items);

        private void ToggleShowViewModels()
        {
            _viewModelsOnly = !_viewModelsOnly;
            Items = CreateItems();
        }

        private IReadOnlyList<MemoryReportRowViewModel> CreateItems()
        {
            var rows = new List<MemoryReportRowViewModel>
            {
                new MemoryReportRowViewModel("Managed heap, MB", $"{System.GC.GetTotalMemory(false) / (1024.0 * 1024):0.0}", $"GC {System.GC.CollectionCount(0)}/{System.GC.CollectionCount(1)}/{System.GC.CollectionCount(2)}", MemoryReportRowViewModel.SteadyColor),
                new MemoryReportRowViewModel("Tracked objects alive", MemoryMonitorService.AliveCount.ToString(), string.Empty, MemoryReportRowViewModel.SteadyColor)
            };
            // The filter keeps type names ending in ViewModel, matched case-sensitively; rows are
            // sorted by count, largest first.
            rows.AddRange(_created
                .Where(p => !_viewModelsOnly || p.Key.EndsWith("ViewModel", StringComparison.Ordinal))
                .OrderByDescending(p => p.Value)
                .Select(CreateRow));
            return rows;
        }

        private MemoryReportRowViewModel CreateRow(KeyValuePair<string, int> created)
        {
            // A type missing from the previous snapshot counts from 0. Example: 12 now and 9
            // before gives +3 in the growth color, while a growth of 0 or less uses the steady
            // color.
            _before.TryGetValue(created.Key, out int before);
            int growth = created.Value - before;
            return new MemoryReportRowViewModel(created.Key, created.Value.ToString(), $"+{growth}",
                growth > 0 ? MemoryReportRowViewModel.GrowthColor : MemoryReportRowViewModel.SteadyColor);
        }
    }
}
