/*
 * Builds a symbol picker for the current watchlist. Loading starts in the background from the
 * constructor: it fetches the symbols and makes one tickable row per symbol name. The same row
 * instances appear both in a flat list for searching and in a tree of groups keyed by quote asset.
 * Typing a filter switches the view from the tree to the filtered flat list. Apply compares each
 * row's ticked state with its starting state, adds or removes only the differences, tracks each
 * addition and closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.Watchlist;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Lists every symbol the account offers, grouped by quote currency, with the current
    /// watchlist's symbols ticked; applying adds and removes the changed ones.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FindAndAddSymbolTreeViewModel))]
    public class FindAndAddSymbolTreeViewModel : ViewModelBase, IFindAndAddSymbolTreeViewModel
    {
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Null when the current watchlist is not a dynamic one, and Apply then stays disabled.
        /// </summary>
        private readonly IDynamicWatchlistModel _watchlist;
        private readonly MobileCommand _applyCommand;
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Kept after loading so Apply can look up a symbol's asset class by name.
        /// </summary>
        private IReadOnlyCollection<ISymbol> _symbols = Array.Empty<ISymbol>();
        private IReadOnlyList<LightSymbolViewModel> _allSymbols = Array.Empty<LightSymbolViewModel>();
        private IExpandableCollectionAdapter _groupedSymbols;
        private string _filterText;
        /// <summary>
        /// Starts true so Apply cannot run before the rows exist.
        /// </summary>
        private bool _isLoading = true;

        public FindAndAddSymbolTreeViewModel(
            IAllWatchlistSymbolRepository symbolRepository,
            ICurrentWatchlistService currentWatchlistService,
            IWatchlistManagerService watchlistManagerService,
            INavigationService navigationService,
            IAnalyticService analyticService)
        {
            _watchlistManagerService = watchlistManagerService;
            _analyticService = analyticService;
            _navigationService = navigationService;
            _watchlist = currentWatchlistService.Current as IDynamicWatchlistModel;
            ClearFilterCommand = new MobileCommand(() => FilterText = null);
            // Enabled only after loading has finished, and only for a dynamic watchlist.
            _applyCommand = new MobileCommand(Apply, () => !IsLoading && _watchlist != null);
            // Not awaited: the constructor returns while the symbols load, and IsLoading reports
            // progress.
            _ = LoadAsync(symbolRepository);
        }

        public string AnalyticScreenId => "FindAndAddSymbolTree";

        public IExpandableCollectionAdapter GroupedSymbols
        {
            get => _groupedSymbols;
            private set => SetProperty(ref _groupedSymbols, value);
        }

        public bool AreGroupedSymbolsVisible => string.IsNullOrEmpty(FilterText);

        /// <summary>
        /// Recomputed on every read. An empty filter matches every row that has a name or
        /// description, because IndexOf of an empty string returns 0.
        /// </summary>
        public IReadOnlyList<ILightSymbolViewModel> Symbols => _allSymbols
            .Where(s => Matches(s.Name) || Matches(s.Description))
            .ToArray();

        public string FilterText
        {
            get => _filterText;
            set
            {
                // The dependent properties are announced only when the text really changed.
                if (SetProperty(ref _filterText, value))
                {
                    RaisePropertyChanged(nameof(AreGroupedSymbolsVisible));
                    RaisePropertyChanged(nameof(Symbols));
                }
            }
        }

        public string FindSymbolHint => "Find symbol";

        public IMobileCommand ClearFilterCommand { get; }

        public IMobileCommand ApplyCommand => _applyCommand;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                SetProperty(ref _isLoading, value);
                // CanExecute is re-queried on every set, even when the value is unchanged.
                _applyCommand.RaiseCanExecuteChanged();
            }
        }

        private bool Matches(string text)
        {
            return text != null && text.IndexOf(FilterText ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private async Task LoadAsync(IAllWatchlistSymbolRepository symbolRepository)
        {
            IReadOnlyCollection<ISymbol> symbols;
            try
            {
                // A null result is treated as no symbols.
                symbols = await symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None) ?? Array.Empty<ISymbol>();
            }
            catch
            {
                // Clears the loading flag before rethrowing so the screen stops waiting, while
                // both lists stay empty.
                IsLoading = false;
                throw;
            }

            _symbols = symbols;
            // Uses default string equality, so ticks match watchlist entries only by exact,
            // case-sensitive name.
            var included = new HashSet<string>(_watchlist?.Symbols ?? Array.Empty<string>());
            _allSymbols = symbols
                .OrderBy(s => s.Name, StringComparer.OrdinalIgnoreCase)
                .Select(s => new LightSymbolViewModel(s, included.Contains(s.Name)))
                .ToArray();
            // Keeps one row per name, the first one. The tree thus reuses the flat list's row
            // objects, and a tick in either place is the one Apply reads.
            Dictionary<string, LightSymbolViewModel> byName = _allSymbols.GroupBy(s => s.Name).ToDictionary(g => g.Key, g => g.First());
            // Symbols without a quote asset go to a group keyed by the empty string, which sorts
            // first. Rows inside a group keep the repository's order, and Distinct drops repeated
            // names within a group.
            GroupedSymbols = new SymbolTreeAdapter(symbols
                .GroupBy(s => s.QuoteAsset?.DisplayName ?? string.Empty)
                .OrderBy(g => g.Key, StringComparer.OrdinalIgnoreCase)
                .Select(g => (ExpandableSymbolsGroupViewModelBase)new AssetClassViewModel(
                    g.Key, g.Select(s => (ILightSymbolViewModel)byName[s.Name]).Distinct().ToArray()))
                .ToArray());
            // _allSymbols was replaced directly rather than through a setter, so the filtered list
            // must be announced here.
            RaisePropertyChanged(nameof(Symbols));
            IsLoading = false;
        }

        private void Apply()
        {
            // Counted once before the loop, so every addition event carries the same total.
            // Ticking three new symbols tracks three events, each with 3.
            int addedCount = _allSymbols.Count(s => s.IsIncluded && !s.WasIncluded);
            foreach (LightSymbolViewModel symbol in _allSymbols.Where(s => s.IsIncluded != s.WasIncluded))
            {
                if (symbol.IsIncluded)
                {
                    _watchlistManagerService.AddSymbolToWatchlist(_watchlist, symbol.Name);
                    // The asset class comes from the first loaded symbol with that name.
                    _analyticService.Track(new WatchlistSymbolAddedAnalyticEvent("Find and add", addedCount,
                        _symbols.First(s => s.Name == symbol.Name).AssetClass, symbol.Name));
                }
                else
                {
                    _watchlistManagerService.RemoveSymbolFromWatchlist(_watchlist, symbol.Name);
                }
            }

            _navigationService.Close(this);
        }
    }
}
