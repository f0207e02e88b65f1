using System.ComponentModel;
using Common.Domain.Trade.History;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
    /// <summary>
    /// The history's column titles: a tap sorts by the column, a second tap reverses the order.
    /// </summary>
    public interface IHistoryTabHeaderViewModelBase : INotifyPropertyChanged
    {
        HistoryFilterSortByOptions SortBy { get; }

        HistoryFilterSortingType SortingType { get; }

        IMobileCommand SortByTitleCommand { get; }

        IMobileCommand SortBySideCommand { get; }

        IMobileCommand SortBySizeCommand { get; }

        IMobileCommand SortByNetPnLCommand { get; }

        IMobileCommand SortByOpeningTimeCommand { get; }

        IMobileCommand SortByClosingTimeCommand { get; }
    }
}
