using System;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// A watchlist row. A symbol the current account does not offer is shown as absent.
    /// </summary>
    public class WatchlistSymbolViewModel : ViewModelBase, IWatchlistSymbolViewModelBase
    {
        public WatchlistSymbolViewModel(string symbolName, ISymbol symbol, IDialogService dialogService, Action<ISymbol> showSymbolOverview)
        {
            SymbolName = symbolName;
            Symbol = symbol;
            SymbolState = symbol == null ? SymbolState.Absent : SymbolState.Tradable;
            SymbolPriceDeviationInPercentage = new SymbolPriceDeviation(PriceDeviationInPercentage, SymbolState);
            SymbolPriceDeviationInPips = new SymbolPriceDeviation(PriceDeviationInPips, SymbolState);
            DescribeSymbolStateCommand = new MobileCommand(() =>
                dialogService.ShowMessageBoxAsync(SymbolName, DescribeState(SymbolState), "OK", PublicCancellationToken.None));
            ShowSymbolOverviewCommand = new MobileCommand(() => showSymbolOverview(symbol), () => symbol != null);
        }

        /// <summary>Null when the account does not offer the symbol.</summary>
        public ISymbol Symbol { get; }

        public string SymbolName { get; }

        public string High => null;

        public string Low => null;

        public SymbolState SymbolState { get; }

        public decimal? PriceDeviationInPercentage => null;

        public decimal? PriceDeviationInPips => null;

        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage { get; }

        public ISymbolPriceDeviation SymbolPriceDeviationInPips { get; }

        public IMobileCommand DescribeSymbolStateCommand { get; }

        public IMobileCommand ShowSymbolOverviewCommand { get; }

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
                    return "Trading is not available now.";
            }
        }
    }
}
