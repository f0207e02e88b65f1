/*
 * Presents a symbol's header: its name, a status fixed to tradable, the day's high, low and
 * deviation from a shared statistics object, and whether the symbol is in the current watchlist.
 * The constructor subscribes to the watchlist service's CurrentChanged and the statistics' Changed
 * events, and Dispose removes both. A statistics change re-raises every property, while a
 * watchlist change re-raises membership and the toggle command's availability.
 */
using System;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's header facts with the day's range and change; the star adds it to or removes it from the current watchlist.
    /// </summary>
    public sealed class SymbolInfoViewModel : ViewModelBase, ISymbolInfoViewModel, IDisposable
    {
        private readonly ISymbol _symbol;
        private readonly ICurrentWatchlistService _currentWatchlistService;
        private readonly SymbolDailyStatistics _statistics;

        public SymbolInfoViewModel(
            ISymbol symbol,
            SymbolDailyStatistics statistics,
            ICurrentWatchlistService currentWatchlistService,
            IWatchlistManagerService watchlistManagerService,
            IDialogService dialogService)
        {
            _symbol = symbol;
            _currentWatchlistService = currentWatchlistService;
            _statistics = statistics;
            // Status is always tradable here, which also feeds the deviation wrappers.
            Status = new SymbolStatusViewModel(SymbolState.Tradable);
            ManageSymbolInWatchlistsCommand = new MobileCommand(
                () => Toggle(watchlistManagerService),
                () => _currentWatchlistService.Current is IDynamicWatchlistModel && _currentWatchlistService.Current.IsEditable);
            // The message is fixed, matching the fixed tradable status.
            DescribeSymbolStateCommand = new MobileCommand(() =>
                dialogService.ShowMessageBoxAsync(symbol.Name, "The market is open.", "OK", PublicCancellationToken.None));
            _currentWatchlistService.CurrentChanged += OnWatchlistChanged;
            _statistics.Changed += OnStatisticsChanged;
        }

        public string Name => _symbol.Name;

        public ISymbolStatusViewModel Status { get; }

        /// <summary>
        /// A null watchlist or symbol list counts as not belonging.
        /// </summary>
        public bool IsBelongsToCurrentWatchlist =>
            _currentWatchlistService.Current?.Symbols?.Contains(_symbol.Name) == true;

        public decimal? PriceDeviationInPercentage => _statistics.PriceDeviationInPercentage;

        public decimal? PriceDeviationInPips => _statistics.PriceDeviationInPips;

        /// <summary>
        /// Builds a new wrapper on every read; a missing deviation stays null.
        /// </summary>
        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage => new SymbolPriceDeviation(PriceDeviationInPercentage, Status.SymbolState);

        public ISymbolPriceDeviation SymbolPriceDeviationInPips => new SymbolPriceDeviation(PriceDeviationInPips, Status.SymbolState);

        public string High => _statistics.High;

        public string Low => _statistics.Low;

        public IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        public IMobileCommand DescribeSymbolStateCommand { get; }

        public void Dispose()
        {
            _currentWatchlistService.CurrentChanged -= OnWatchlistChanged;
            _statistics.Changed -= OnStatisticsChanged;
        }

        private void Toggle(IWatchlistManagerService watchlistManagerService)
        {
            var watchlist = (IDynamicWatchlistModel)_currentWatchlistService.Current;
            // Membership is read before the change, so the action is removal when the symbol is
            // present and addition when it is absent.
            if (IsBelongsToCurrentWatchlist)
            {
                watchlistManagerService.RemoveSymbolFromWatchlist(watchlist, _symbol.Name);
            }
            else
            {
                watchlistManagerService.AddSymbolToWatchlist(watchlist, _symbol.Name);
            }

            RaisePropertyChanged(nameof(IsBelongsToCurrentWatchlist));
        }

        private void OnStatisticsChanged()
        {
            // An empty property name tells bindings that every property may have changed, so high,
            // low and both deviations refresh together.
            RaisePropertyChanged(string.Empty);
        }

        private void OnWatchlistChanged()
        {
            // Both the star and whether the toggle can run depend on the current watchlist.
            RaisePropertyChanged(nameof(IsBelongsToCurrentWatchlist));
            ((MobileCommand)ManageSymbolInWatchlistsCommand).RaiseCanExecuteChanged();
        }
    }
}
