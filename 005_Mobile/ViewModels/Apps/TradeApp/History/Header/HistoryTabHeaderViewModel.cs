/*
 * Tracks the sort column and order for the history list's header. Each column command toggles the
 * order: tapping the current column while it is descending gives ascending, and anything else
 * gives descending. The owner's callback then runs so it can re-sort. SetSort lets the owner push
 * the history filter's choice in without running the callback.
 */
using System;
using Common.Domain.Trade.History;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
    public sealed class HistoryTabHeaderViewModel : ViewModelBase, IHistoryTabHeaderViewModelBase
    {
        private readonly Action _sortChanged;
        /// <summary>
        /// Starts at the same sort as the filter's default: newest closing time first.
        /// </summary>
        private HistoryFilterSortByOptions _sortBy = HistoryFilterSortByOptions.ClosingTime;
        private HistoryFilterSortingType _sortingType = HistoryFilterSortingType.Descending;

        public HistoryTabHeaderViewModel(Action sortChanged)
        {
            _sortChanged = sortChanged;
            // The title column sorts by symbol.
            SortByTitleCommand = new MobileCommand(() => Sort(HistoryFilterSortByOptions.Symbol));
            SortBySideCommand = new MobileCommand(() => Sort(HistoryFilterSortByOptions.Side));
            SortBySizeCommand = new MobileCommand(() => Sort(HistoryFilterSortByOptions.Size));
            SortByNetPnLCommand = new MobileCommand(() => Sort(HistoryFilterSortByOptions.NetPnL));
            SortByOpeningTimeCommand = new MobileCommand(() => Sort(HistoryFilterSortByOptions.OpeningTime));
            SortByClosingTimeCommand = new MobileCommand(() => Sort(HistoryFilterSortByOptions.ClosingTime));
        }

        public HistoryFilterSortByOptions SortBy => _sortBy;

        public HistoryFilterSortingType SortingType => _sortingType;

        public IMobileCommand SortByTitleCommand { get; }

        public IMobileCommand SortBySideCommand { get; }

        public IMobileCommand SortBySizeCommand { get; }

        public IMobileCommand SortByNetPnLCommand { get; }

        public IMobileCommand SortByOpeningTimeCommand { get; }

        public IMobileCommand SortByClosingTimeCommand { get; }

        private void Sort(HistoryFilterSortByOptions sortBy)
        {
            // Example: on ClosingTime descending, tapping ClosingTime gives ascending, and tapping
            // it again gives descending. Tapping Size then gives Size descending.
            HistoryFilterSortingType type = sortBy == _sortBy && _sortingType == HistoryFilterSortingType.Descending
                ? HistoryFilterSortingType.Ascending
                : HistoryFilterSortingType.Descending;
            // Set before the callback so the owner reads the new column and order.
            SetSort(sortBy, type);
            _sortChanged();
        }

        /// <summary>
        /// The column and order the history filter picked.
        /// </summary>
        public void SetSort(HistoryFilterSortByOptions sortBy, HistoryFilterSortingType sortingType)
        {
            SetProperty(ref _sortBy, sortBy, nameof(SortBy));
            SetProperty(ref _sortingType, sortingType, nameof(SortingType));
        }
    }
}
