/*
 * Composes the watchlist tab from the header and symbol list view models, which it owns and
 * disposes. It turns the header's WatchlistsAreReady change into a ShowHeaderAndFooter change, so
 * the header and footer appear only once the watchlist service is ready.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The watchlist tab: the header with the picker over the current watchlist's symbols; the
    /// header shows once the watchlists have been loaded.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(WatchlistTabViewModel))]
    public class WatchlistTabViewModel : ViewModelBase, ITabViewModel, IDisposable
    {
        public WatchlistTabViewModel(IWatchlistHeaderViewModel headerViewModel, IWatchlistSymbolListViewModel watchlistSymbolList)
        {
            HeaderViewModel = headerViewModel;
            WatchlistSymbolList = watchlistSymbolList;
            HeaderViewModel.PropertyChanged += (sender, e) =>
            {
                // Other header property changes are ignored.
                if (e.PropertyName == nameof(IWatchlistHeaderViewModel.WatchlistsAreReady))
                {
                    RaisePropertyChanged(nameof(ShowHeaderAndFooter));
                }
            };
        }

        public string Title => "Watchlist";

        public IWatchlistHeaderViewModel HeaderViewModel { get; }

        public IWatchlistSymbolListViewModel WatchlistSymbolList { get; }

        public bool ShowHeaderAndFooter => HeaderViewModel.WatchlistsAreReady;

        /// <summary>
        /// Disposes both parts, which ends their event subscriptions.
        /// </summary>
        public void Dispose()
        {
            (HeaderViewModel as IDisposable)?.Dispose();
            (WatchlistSymbolList as IDisposable)?.Dispose();
        }
    }
}
