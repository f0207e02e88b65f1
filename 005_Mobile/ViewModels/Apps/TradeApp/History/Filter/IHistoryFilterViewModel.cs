using System;
using System.Collections.Generic;
using Common.Domain.Trade.History;
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>
    /// How the history is sorted and which period it covers; a custom period takes its own dates.
    /// </summary>
    public interface IHistoryFilterViewModel : INavigatableViewModel
    {
        IReadOnlyList<HistoryFilterSortByOptions> SortByOptions { get; }

        HistoryFilterSortByOptions SortBy { get; set; }

        IReadOnlyList<HistoryFilterSortingType> SortTypeOptions { get; }

        HistoryFilterSortingType SortingType { get; set; }

        IReadOnlyList<HistoryFilterPeriod> PeriodOptions { get; }

        HistoryFilterPeriod Period { get; set; }

        DateTime? FromDate { get; set; }

        DateTime? ToDate { get; set; }

        bool IsCustomPeriodControlsAvailable { get; }

        bool IsInDefaultState { get; }

        IMobileCommand ResetDefaultCommand { get; }
    }
}
