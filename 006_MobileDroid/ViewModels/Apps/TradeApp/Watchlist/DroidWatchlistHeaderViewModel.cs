using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The watchlist header on Android, where a read-only watchlist is copied through the duplicate dialog.
    /// </summary>
    [Export(typeof(IWatchlistHeaderViewModel), InstanceKind.MultiInstance)]
    public class DroidWatchlistHeaderViewModel : WatchlistHeaderViewModel
    {
        private readonly INavigationService _navigationService;

        public DroidWatchlistHeaderViewModel(
            IAllWatchlistRepository repository,
            ICurrentWatchlistService currentWatchlistService,
            IWatchlistManagerService watchlistManagerService,
            IDialogService dialogService,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration)
            : base(repository, currentWatchlistService, watchlistManagerService, dialogService, navigationService, buildConfiguration)
        {
            _navigationService = navigationService;
        }

        protected override Task DuplicateReadOnlyAsync(IWatchlistModel watchlist)
        {
            _navigationService.Navigate<DuplicatePopularMarketWatchlistDialogFragmentViewModel>();
            return Task.CompletedTask;
        }
    }
}
