using System.ComponentModel;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// Name, state, daily change and range of a symbol, as the trade header shows them.
    /// </summary>
    public interface ISymbolInfoViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        ISymbolStatusViewModel Status { get; }

        bool IsBelongsToCurrentWatchlist { get; }

        decimal? PriceDeviationInPercentage { get; }

        decimal? PriceDeviationInPips { get; }

        ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }

        ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        string High { get; }

        string Low { get; }

        IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        IMobileCommand DescribeSymbolStateCommand { get; }
    }
}
