/*
 * What the details label of a position shows: side, size, signed profit, distance in pips, and
 * whether it is expanded.
 */
using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    public interface IPositionDetailsViewModel : INotifyPropertyChanged
    {
        TradeSide TradeSide { get; }

        IValueViewModel<string> FormattedSizeViewModel { get; }

        IValueViewModel<string> ProfitFormattedWithPrefixViewModel { get; }

        string PipsWithTitle { get; }

        bool IsExpanded { get; }
    }
}
