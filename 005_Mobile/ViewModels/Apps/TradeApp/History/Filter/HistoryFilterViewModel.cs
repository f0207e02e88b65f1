/*
 * Holds the history filter's sort column, sort order and date range. Choosing a preset period
 * stores dates counted back from today, but the date getters recompute a preset's range from the
 * clock on every read, so only a custom period keeps fixed dates. Editing either date copies the
 * current range into the fields and, if the date really changed, switches the period to custom.
 * Every real change also announces IsInDefaultState, which depends only on sort and period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trade.History;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>
    /// The default filter is the last week's deals, newest closed first; picking a period sets its
    /// dates, editing a date makes the period custom. A period other than custom is worked out from
    /// today each time its dates are read.
    /// </summary>
    public sealed class HistoryFilterViewModel : ViewModelBase, IHistoryFilterViewModel
    {
        /// <summary>
        /// Read on every preset date access, so a screen left open past midnight shows the new
        /// day's range.
        /// </summary>
        private readonly Func<DateTime> _today;
        private HistoryFilterSortByOptions _sortBy;
        private HistoryFilterSortingType _sortingType;
        private HistoryFilterPeriod _period;
        private DateTime? _fromDate;
        private DateTime? _toDate;

        public HistoryFilterViewModel(Func<DateTime> todayInUserZone)
        {
            _today = todayInUserZone;
            ResetDefaultCommand = new MobileCommand(Reset);
            // Needs _today assigned first, because setting Period reads the clock.
            Reset();
        }

        public string AnalyticScreenId => "HistoryFilter";

        public IReadOnlyList<HistoryFilterSortByOptions> SortByOptions { get; } =
            Enum.GetValues(typeof(HistoryFilterSortByOptions)).Cast<HistoryFilterSortByOptions>().ToArray();

        public HistoryFilterSortByOptions SortBy
        {
            get => _sortBy;
            set => Set(ref _sortBy, value);
        }

        public IReadOnlyList<HistoryFilterSortingType> SortTypeOptions { get; } =
            new[] { HistoryFilterSortingType.Descending, HistoryFilterSortingType.Ascending };

        public HistoryFilterSortingType SortingType
        {
            get => _sortingType;
            set => Set(ref _sortingType, value);
        }

        public IReadOnlyList<HistoryFilterPeriod> PeriodOptions { get; } =
            Enum.GetValues(typeof(HistoryFilterPeriod)).Cast<HistoryFilterPeriod>().ToArray();

        public HistoryFilterPeriod Period
        {
            get => _period;
            // Runs even when the value is unchanged, so choosing the same preset again still moves
            // the stored dates to today.
            set
            {
                Set(ref _period, value);
                if (value != HistoryFilterPeriod.Custom)
                {
                    DateTime today = _today().Date;
                    Set(ref _toDate, today, nameof(ToDate));
                    Set(ref _fromDate, Start(value, today), nameof(FromDate));
                }

                RaisePropertyChanged(nameof(IsCustomPeriodControlsAvailable));
            }
        }

        public DateTime? FromDate
        {
            // Example: LastWeek read on 10 June gives 3 June to 10 June.
            get => _period == HistoryFilterPeriod.Custom ? _fromDate : Start(_period, _today().Date);
            set => SetDate(ref _fromDate, value, nameof(FromDate));
        }

        public DateTime? ToDate
        {
            get => _period == HistoryFilterPeriod.Custom ? _toDate : _today().Date;
            set => SetDate(ref _toDate, value, nameof(ToDate));
        }

        public bool IsCustomPeriodControlsAvailable => _period == HistoryFilterPeriod.Custom;

        /// <summary>
        /// Dates play no part here. A custom period is never the default, and neither is any preset
        /// but LastWeek.
        /// </summary>
        public bool IsInDefaultState => _sortBy == HistoryFilterSortByOptions.ClosingTime
            && _sortingType == HistoryFilterSortingType.Descending
            && _period == HistoryFilterPeriod.LastWeek;

        public IMobileCommand ResetDefaultCommand { get; }

        /// <summary>
        /// Counts back from a midnight date. AddMonths clamps to the month's end, so LastMonth from
        /// 31 May starts on 30 April, and LastThreeMonths starts on 28 or 29 February. LastWeek,
        /// and Custom if it is ever passed, go back seven days.
        /// </summary>
        private static DateTime Start(HistoryFilterPeriod period, DateTime today)
        {
            switch (period)
            {
                case HistoryFilterPeriod.Today:
                    return today;
                case HistoryFilterPeriod.LastMonth:
                    return today.AddMonths(-1);
                case HistoryFilterPeriod.LastThreeMonths:
                    return today.AddMonths(-3);
                default:
                    return today.AddDays(-7);
            }
        }

        /// <summary>
        /// Also run by ResetDefaultCommand. It leaves any custom dates in the fields, but the
        /// LastWeek getters ignore them.
        /// </summary>
        private void Reset()
        {
            SortBy = HistoryFilterSortByOptions.ClosingTime;
            SortingType = HistoryFilterSortingType.Descending;
            Period = HistoryFilterPeriod.LastWeek;
        }

        private void SetDate(ref DateTime? field, DateTime? value, string name)
        {
            // The period's dates as of today are where a custom period starts from.
            (_fromDate, _toDate) = (FromDate, ToDate);
            // Only the date part is compared. Picking 3 June at 15:00 when From already reads 3
            // June changes nothing, so the preset stays.
            if (Set(ref field, value?.Date, name))
            {
                Set(ref _period, HistoryFilterPeriod.Custom, nameof(Period));
                RaisePropertyChanged(nameof(IsCustomPeriodControlsAvailable));
            }
        }

        /// <summary>
        /// Returns whether the field changed. The caller's member name fills in the property name
        /// when none is given, as it does for Period.
        /// </summary>
        private bool Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            if (!SetProperty(ref field, value, name))
            {
                return false;
            }

            RaisePropertyChanged(nameof(IsInDefaultState));
            return true;
        }
    }
}
