/*
 * Presents one watchlist symbol. Its prices, daily high and low, and change come live from the
 * shared daily statistics, and its commands explain the symbol's state, open its overview or
 * remove it. Any statistics change raises a change for every property, and the owner must call
 * Dispose to end the statistics subscription.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// A watchlist row: the symbol's moving prices and the day's range and change. A symbol the current account does not offer
    /// is shown as absent, with no prices.
    /// </summary>
    public class WatchlistSymbolViewModel : ViewModelBase, IWatchlistSymbolViewModelBase, IDisposable
    {
        private readonly SymbolDailyStatistics _statistics;

        public WatchlistSymbolViewModel(string symbolName, ISymbol symbol, SymbolDailyStatistics statistics, IDialogService dialogService, Action<ISymbol> showSymbolOverview,
            Action<string> removeFromWatchlist)
        {
            SymbolName = symbolName;
            Symbol = symbol;
            // Only Tradable or Absent are set here, though DescribeState covers other states too.
            SymbolState = symbol == null ? SymbolState.Absent : SymbolState.Tradable;
            _statistics = statistics;
            // Absent symbols have no statistics and therefore no subscription.
            if (_statistics != null)
            {
                _statistics.Changed += OnStatisticsChanged;
            }

            DescribeSymbolStateCommand = new MobileCommand(() =>
                dialogService.ShowMessageBoxAsync(SymbolName, DescribeState(SymbolState), "OK", PublicCancellationToken.None));
            // The overview needs a symbol. Removal needs the action supplied by the list, which is
            // null for watchlists that cannot be edited.
            ShowSymbolOverviewCommand = new MobileCommand(() => showSymbolOverview(symbol), () => symbol != null);
            RemoveFromWatchlistCommand = new MobileCommand(() => removeFromWatchlist(symbolName), () => removeFromWatchlist != null);
        }

        /// <summary>Null when the account does not offer the symbol.</summary>
        public ISymbol Symbol { get; }

        public string SymbolName { get; }

        /// <summary>
        /// All price values are null when there are no statistics.
        /// </summary>
        public Quote? Bid => _statistics?.Bid;

        public Quote? Ask => _statistics?.Ask;

        public string High => _statistics?.High;

        public string Low => _statistics?.Low;

        public SymbolState SymbolState { get; }

        public decimal? PriceDeviationInPercentage => _statistics?.PriceDeviationInPercentage;

        public decimal? PriceDeviationInPips => _statistics?.PriceDeviationInPips;

        /// <summary>
        /// A new object is created on each read, pairing the current change with the symbol state.
        /// </summary>
        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage => new SymbolPriceDeviation(PriceDeviationInPercentage, SymbolState);

        public ISymbolPriceDeviation SymbolPriceDeviationInPips => new SymbolPriceDeviation(PriceDeviationInPips, SymbolState);

        public IMobileCommand DescribeSymbolStateCommand { get; }

        public IMobileCommand ShowSymbolOverviewCommand { get; }

        public IMobileCommand RemoveFromWatchlistCommand { get; }

        public void Dispose()
        {
            if (_statistics != null)
            {
                _statistics.Changed -= OnStatisticsChanged;
            }
        }

        private void OnStatisticsChanged()
        {
            // An empty property name means every property, so all prices and changes are read
            // again.
            RaisePropertyChanged(string.Empty);
        }

        private static string DescribeState(SymbolState state)
        {
            switch (state)
            {
                case SymbolState.Tradable:
                    return "The market is open.";
                case SymbolState.CloseOnly:
                    return "Positions can only be closed.";
                case SymbolState.WidenedSpread:
                    return "The spread is wider than usual.";
                case SymbolState.MarketBreak:
                    return "The market is on a break.";
                case SymbolState.Absent:
                    return "This symbol is not available for the current account.";
                default:
                    // States without a text of their own get this general message.
                    return "Trading is not available now.";
            }
        }
    }
}
