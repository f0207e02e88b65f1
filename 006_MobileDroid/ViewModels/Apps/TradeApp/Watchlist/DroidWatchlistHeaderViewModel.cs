/*
 * The constructor subscribes to the agreement repository's IsReadyChanged and checks at once, and
 * ShowEulaIfUnconfirmed opens the EULA dialog at most once per instance through the main thread
 * dispatcher. Dispose removes the subscription before the base disposes. Duplicating a read-only
 * watchlist here just opens the duplicate dialog, which takes its source from the current
 * watchlist service.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The watchlist header on Android, where a read-only watchlist is copied through the duplicate dialog, and the updated
    /// EULA is shown over the watchlist while the user has not confirmed it.
    /// </summary>
    [Export(typeof(IWatchlistHeaderViewModel), InstanceKind.MultiInstance)]
    public class DroidWatchlistHeaderViewModel : WatchlistHeaderViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IAgreementConfirmationRepository _agreements;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Read once from the build configuration; when it is false, this instance never shows the
        /// EULA.
        /// </summary>
        private readonly bool _agreementNeedConfirm;
        /// <summary>
        /// Set before dispatching, so a later IsReadyChanged cannot queue a second EULA dialog.
        /// </summary>
        private bool _eulaShown;

        public DroidWatchlistHeaderViewModel(
            IAllWatchlistRepository repository,
            ICurrentWatchlistService currentWatchlistService,
            IWatchlistManagerService watchlistManagerService,
            IDialogService dialogService,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration,
            IAgreementConfirmationRepository agreements,
            IMainThreadDispatcher mainThreadDispatcher,
            IAnalyticService analyticService)
            : base(repository, currentWatchlistService, watchlistManagerService, dialogService, navigationService, buildConfiguration, analyticService)
        {
            _navigationService = navigationService;
            _agreements = agreements;
            _mainThreadDispatcher = mainThreadDispatcher;
            _agreementNeedConfirm = buildConfiguration.AgreementNeedConfirm;
            _agreements.IsReadyChanged += ShowEulaIfUnconfirmed;
            // This direct call handles a repository that is already ready when the header is
            // built.
            ShowEulaIfUnconfirmed();
        }

        public override void Dispose()
        {
            // Without this, the repository keeps a reference to this instance through the handler
            // and would call it after disposal.
            _agreements.IsReadyChanged -= ShowEulaIfUnconfirmed;
            base.Dispose();
        }

        protected override Task DuplicateReadOnlyAsync(IWatchlistModel watchlist)
        {
            _navigationService.Navigate<DuplicatePopularMarketWatchlistDialogFragmentViewModel>();
            return Task.CompletedTask;
        }

        private void ShowEulaIfUnconfirmed()
        {
            // The agreement list is asked for only after the cheaper flags pass and the repository
            // reports ready.
            if (_eulaShown || !_agreementNeedConfirm || !_agreements.IsReady
                || !_agreements.GetAgreementsForConfirmation().Contains(AgreementType.CTraderEula))
            {
                return;
            }

            _eulaShown = true;
            // The navigation runs on the main thread whichever thread raised IsReadyChanged; the
            // returned task is not awaited.
            _mainThreadDispatcher.ExecuteAsync(() => _navigationService.Navigate<EulaViewModel>());
        }
    }
}
