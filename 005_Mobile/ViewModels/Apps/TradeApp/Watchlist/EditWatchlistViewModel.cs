/*
 * Backs the screen that reorders the current watchlist's symbols and opens symbol search to add
 * more. Its rows come straight from the injected symbol list, and that list's property changes are
 * forwarded as Items changes. Move only asks the manager service to reorder; the rows change when
 * the symbol list rebuilds after the watchlist reports the change. Disposing this view model also
 * disposes the symbol list.
 */
using System;
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Edits the current watchlist; the rows follow the watchlist as the cloud confirms each change.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(EditWatchlistViewModel))]
    public class EditWatchlistViewModel : ViewModelBase, IEditWatchlistViewModel, INavigatableViewModel, IDisposable
    {
        private readonly IWatchlistSymbolListViewModel _symbolList;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly ICurrentWatchlistService _currentWatchlistService;

        public EditWatchlistViewModel(
            IWatchlistSymbolListViewModel symbolList,
            IWatchlistManagerService watchlistManagerService,
            ICurrentWatchlistService currentWatchlistService,
            INavigationService navigationService)
        {
            _symbolList = symbolList;
            _watchlistManagerService = watchlistManagerService;
            _currentWatchlistService = currentWatchlistService;
            _symbolList.PropertyChanged += (sender, e) => RaisePropertyChanged(nameof(Items));
            AddSymbolsCommand = new MobileCommand(navigationService.Navigate<FindAndAddSymbolTreeViewModel>);
        }

        public string AnalyticScreenId => "EditWatchlist";

        public IReadOnlyList<IWatchlistSymbolViewModelBase> Items => _symbolList.Items;

        public IMobileCommand AddSymbolsCommand { get; }

        public void Move(int fromIndex, int toIndex)
        {
            // Takes the rows once so that both indexes refer to the same list.
            IReadOnlyList<IWatchlistSymbolViewModelBase> items = Items;
            // Only a dynamic watchlist can be reordered; equal or out-of-range indexes do nothing.
            if (!(_currentWatchlistService.Current is IDynamicWatchlistModel watchlist)
                || fromIndex == toIndex || fromIndex < 0 || toIndex < 0 || fromIndex >= items.Count || toIndex >= items.Count)
            {
                return;
            }

            string symbol = items[fromIndex].SymbolName;
            string target = items[toIndex].SymbolName;
            // Moving up places the symbol before the row it lands on, and moving down places it
            // after. With A,B,C,D, moving 3 to 1 gives A,D,B,C, and moving 0 to 2 gives B,C,A,D.
            if (toIndex < fromIndex)
            {
                _watchlistManagerService.MoveSymbolInWatchlistBefore(watchlist, symbol, target);
            }
            else
            {
                _watchlistManagerService.MoveSymbolInWatchlistAfter(watchlist, symbol, target);
            }
        }

        public void Dispose()
        {
            (_symbolList as IDisposable)?.Dispose();
        }
    }
}
