/*
 * Builds one row view model per symbol name of the current watchlist, and rebuilds them whenever
 * the watchlist is swapped or reports a symbol change. The constructor starts a one-time load of
 * the account's symbols into a name lookup; until it finishes, IsLoading is true and rebuilds do
 * nothing. The load then attaches this object as the current watchlist's symbols listener and
 * builds the first rows. Every rebuild disposes the old rows before replacing Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Rebuilds the rows whenever the current watchlist or its symbols change; the account's symbols
    /// are looked up once, so rows of symbols the account lacks show as absent. Each row follows its symbol's prices until it
    /// is replaced.
    /// </summary>
    [Export(typeof(IWatchlistSymbolListViewModel), InstanceKind.MultiInstance)]
    public class WatchlistSymbolListViewModel : ViewModelBase, IWatchlistSymbolListViewModel, ISymbolsChangedEventListener, IDisposable
    {
        private readonly ICurrentWatchlistService _currentWatchlistService;
        private readonly IAllWatchlistSymbolRepository _symbolRepository;
        private readonly IDialogService _dialogService;
        private readonly IFactory<ISymbol, SymbolOverviewViewModel> _overviewFactory;
        private readonly INavigationService _navigationService;
        private readonly SymbolDailyStatisticsRepository _statisticsRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;
        /// <summary>
        /// Guards the swap of _watchlist together with its listener registration.
        /// </summary>
        private readonly object _watchlistLock = new object();
        /// <summary>
        /// Null until the load ends; RebuildItems uses this to tell that the load has not finished.
        /// </summary>
        private IReadOnlyDictionary<string, ISymbol> _symbolsByName;
        private IWatchlistModel _watchlist;
        private IReadOnlyList<IWatchlistSymbolViewModelBase> _items = Array.Empty<IWatchlistSymbolViewModelBase>();
        private bool _isLoading = true;

        public WatchlistSymbolListViewModel(ICurrentWatchlistService currentWatchlistService, IAllWatchlistSymbolRepository symbolRepository, IDialogService dialogService,
            IFactory<ISymbol, SymbolOverviewViewModel> overviewFactory, INavigationService navigationService, SymbolDailyStatisticsRepository statisticsRepository,
            IWatchlistManagerService watchlistManagerService)
        {
            _currentWatchlistService = currentWatchlistService;
            _symbolRepository = symbolRepository;
            _dialogService = dialogService;
            _overviewFactory = overviewFactory;
            _navigationService = navigationService;
            _statisticsRepository = statisticsRepository;
            _watchlistManagerService = watchlistManagerService;
            _currentWatchlistService.CurrentChanged += OnCurrentChanged;
            // Not awaited; the rows appear when the load's finally block runs.
            _ = LoadSymbolsAsync();
        }

        public IReadOnlyList<IWatchlistSymbolViewModelBase> Items
        {
            get => _items;
            private set => SetProperty(ref _items, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        public void OnSymbolsChanged(string key)
        {
            // The key is not used, so any change rebuilds every row.
            RebuildItems();
        }

        private void ShowSymbolOverview(ISymbol symbol)
        {
            _navigationService.Navigate(() => _overviewFactory.Create(symbol));
        }

        public void Dispose()
        {
            _currentWatchlistService.CurrentChanged -= OnCurrentChanged;
            // Detaches from the watchlist so that its later changes no longer reach this object.
            _watchlist?.SymbolsChangedEvent.RemoveListener(this);
            DisposeItems();
        }

        private async Task LoadSymbolsAsync()
        {
            try
            {
                IReadOnlyCollection<ISymbol> symbols = await _symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
                // A null result counts as no symbols, and when names repeat, the first symbol with
                // that name is kept.
                _symbolsByName = (symbols ?? Array.Empty<ISymbol>())
                    .GroupBy(s => s.Name)
                    .ToDictionary(g => g.Key, g => g.First());
            }
            finally
            {
                // Runs even when the lookup fails, leaving an empty lookup so that rows can still
                // be built, each shown as absent.
                _symbolsByName ??= new Dictionary<string, ISymbol>();
                IsLoading = false;
                // Attaches the listener and builds the first rows now that the lookup exists.
                OnCurrentChanged();
            }
        }

        /// <summary>Run by the symbols' load and by the current watchlist's change, which swap the listener one at a time.</summary>
        private void OnCurrentChanged()
        {
            lock (_watchlistLock)
            {
                // Removing this object from the old watchlist first keeps that watchlist from
                // rebuilding rows for a list that is no longer shown.
                _watchlist?.SymbolsChangedEvent.RemoveListener(this);
                _watchlist = _currentWatchlistService.Current;
                _watchlist?.SymbolsChangedEvent.AddListener(this);
            }

            // Runs outside the lock.
            RebuildItems();
        }

        private void RebuildItems()
        {
            if (_symbolsByName == null)
            {
                return;
            }

            // Old rows stop following their statistics before they are dropped.
            DisposeItems();
            // No current watchlist gives no rows. Names missing from the lookup get a null symbol:
            // with [A, B] and only A known, B's row is absent.
            Items = (_watchlist?.Symbols ?? Array.Empty<string>())
                .Select(name => (IWatchlistSymbolViewModelBase)CreateItem(name, _symbolsByName.TryGetValue(name, out ISymbol symbol) ? symbol : null))
                .ToArray();
        }

        private WatchlistSymbolViewModel CreateItem(string symbolName, ISymbol symbol)
        {
            // Rows without a symbol get no statistics, so they never show prices.
            SymbolDailyStatistics statistics = symbol == null ? null : _statisticsRepository.Get(symbol);
            Action<string> remove = null;
            // The remove action exists only for an editable dynamic watchlist; without it, the
            // row's remove command cannot run. The action is bound to the watchlist that is
            // current at build time.
            if (_watchlist is IDynamicWatchlistModel watchlist && watchlist.IsEditable)
            {
                remove = name => _watchlistManagerService.RemoveSymbolFromWatchlist(watchlist, name);
            }

            return new WatchlistSymbolViewModel(symbolName, symbol, statistics, _dialogService, ShowSymbolOverview, remove);
        }

        private void DisposeItems()
        {
            foreach (IDisposable item in _items.OfType<IDisposable>())
            {
                item.Dispose();
            }
        }
    }
}
