using System.ComponentModel;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// A symbol row of a watchlist.
    /// </summary>
    public interface IWatchlistSymbolViewModelBase : INotifyPropertyChanged
    {
        string SymbolName { get; }

        /// <summary>Null while no price is known.</summary>
        Quote? Bid { get; }

        Quote? Ask { get; }

        string High { get; }

        string Low { get; }

        SymbolState SymbolState { get; }

        /// <summary>Today's change in percent; null while not known.</summary>
        decimal? PriceDeviationInPercentage { get; }

        /// <summary>Today's change in pips; null while not known.</summary>
        decimal? PriceDeviationInPips { get; }

        ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }

        ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        /// <summary>Tells the user what the symbol's market state means.</summary>
        IMobileCommand DescribeSymbolStateCommand { get; }

        /// <summary>Opens the symbol's overview; disabled for a symbol the account does not offer.</summary>
        IMobileCommand ShowSymbolOverviewCommand { get; }

        /// <summary>Takes the symbol out of the watchlist; disabled when the watchlist cannot be edited.</summary>
        IMobileCommand RemoveFromWatchlistCommand { get; }
    }
}
