/*
 * Base for both allocation lists. Subclasses build the groups in CreateItems; Refresh filters,
 * sorts and stores them, then calls OnItemsChanged so the subclass can notify its own list
 * property. The commands change the filter flag or the order and then refresh, and copying joins
 * the current items' ToString text.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.Clipboard;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    /// <summary>
    /// A list of allocation groups that can hide the fully collected ones, switch its order and be copied.
    /// </summary>
    public abstract class MemoryTrafficListViewModelBase<T> : ViewModelBase
        where T : MemoryTrafficCounts
    {
        private bool _isFullyCollectedVisible;
        private MemoryTrafficTestToolAllocationsSortingOrder _sortingOrder;
        /// <summary>
        /// Empty rather than null, so Items and the copy command work before the first Refresh.
        /// </summary>
        private IReadOnlyList<T> _items = new T[0];

        /// <summary>
        /// Does not call Refresh, because CreateItems is virtual and would run before the subclass
        /// sets its fields; each subclass calls it at the end of its own constructor.
        /// </summary>
        protected MemoryTrafficListViewModelBase(IClipboardService clipboardService)
        {
            ToggleDisplayFullyCollectedObjectsCommand = new MobileCommand(() =>
            {
                IsFullyCollectedVisible = !IsFullyCollectedVisible;
                Refresh();
            });
            SwitchSortingOrderCommand = new MobileCommand(() =>
            {
                SortingOrder = SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.Allocated
                    ? MemoryTrafficTestToolAllocationsSortingOrder.Remaining
                    : MemoryTrafficTestToolAllocationsSortingOrder.Allocated;
                Refresh();
            });
            CopyToClipboardCommand = new MobileCommand(() => clipboardService.SetText(string.Join("\n", _items)));
        }

        public bool IsFullyCollectedVisible
        {
            get => _isFullyCollectedVisible;
            private set => SetProperty(ref _isFullyCollectedVisible, value);
        }

        public MemoryTrafficTestToolAllocationsSortingOrder SortingOrder
        {
            get => _sortingOrder;
            private set => SetProperty(ref _sortingOrder, value);
        }

        public IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

        public IMobileCommand SwitchSortingOrderCommand { get; }

        public IMobileCommand CopyToClipboardCommand { get; }

        protected IReadOnlyList<T> Items => _items;

        protected abstract IEnumerable<T> CreateItems();

        protected abstract void OnItemsChanged();

        protected void Refresh()
        {
            // CreateItems runs again on each refresh, so collection state is reread; an item stays
            // if fully collected ones are shown or it is not fully collected.
            IEnumerable<T> items = CreateItems().Where(i => IsFullyCollectedVisible || !i.IsFullyCollected);
            // Sorting is descending and stable, so ties keep CreateItems order; e.g. A (5
            // allocated, 1 remaining) and B (3, 2) list as A, B under Allocated and B, A under
            // Remaining.
            _items = (SortingOrder == MemoryTrafficTestToolAllocationsSortingOrder.Allocated
                ? items.OrderByDescending(i => i.TotalAllocations)
                : items.OrderByDescending(i => i.Remaining)).ToList();
            OnItemsChanged();
        }
    }
}
