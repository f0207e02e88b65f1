/*
 * The constructor takes the current watchlist as the source, prefills its name and builds the
 * validator from the repository's items. Setting Name refreshes Description and the submit
 * command's enabled state. Submit starts the creation with the trimmed name and closes at once;
 * making the copy current and tracking it happen later, in the completion callback.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Saves a copy of the current read-only watchlist under the typed name and makes the copy current; a name that is empty or
    /// taken is refused, with the reason shown.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(DuplicatePopularMarketWatchlistDialogFragmentViewModel))]
    public class DuplicatePopularMarketWatchlistDialogFragmentViewModel : ViewModelBase, IDuplicatePopularMarketWatchlistDialogFragmentViewModel
    {
        private readonly ICurrentWatchlistService _currentWatchlistService;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Captured once at construction; later changes of the current watchlist do not change what
        /// gets copied.
        /// </summary>
        private readonly IWatchlistModel _source;
        private readonly string _brokerName;
        private readonly MobileCommand _submitCommand;
        private readonly IAnalyticService _analyticService;
        private readonly WatchlistNameValidator _validator;
        private string _name;

        public DuplicatePopularMarketWatchlistDialogFragmentViewModel(ICurrentWatchlistService currentWatchlistService, IWatchlistManagerService watchlistManagerService,
                                                                      INavigationService navigationService, IBuildConfiguration buildConfiguration,
                                                                      IAllWatchlistRepository repository, IAnalyticService analyticService)
        {
            _analyticService = analyticService;
            // The validator is given the repository's items as they are read here.
            _validator = new WatchlistNameValidator(repository.Items);
            _currentWatchlistService = currentWatchlistService;
            _watchlistManagerService = watchlistManagerService;
            _navigationService = navigationService;
            _brokerName = buildConfiguration.OriginalImmutableSimplifiedName;
            _source = currentWatchlistService.Current;
            // A null source gives a null name, and the submit command below then stays disabled
            // whatever is typed.
            _name = _source?.Name;
            // Submit is enabled only when a source exists and the validator returns no message for
            // the current name.
            _submitCommand = new MobileCommand(Submit, () => _source != null && Description == null);
            CancelCommand = new MobileCommand(() => _navigationService.Close(this));
            _analyticService.Track(new CreateWatchlistOpenedAnalyticEvent());
        }

        public string AnalyticScreenId => "Duplicate popular market watchlist";

        public string Name
        {
            get => _name;
            set
            {
                // Only a changed value, as SetProperty reports it, refreshes the computed
                // Description and the command state.
                if (SetProperty(ref _name, value))
                {
                    RaisePropertyChanged(nameof(Description));
                    _submitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>Why the typed name is refused; null when it is accepted.</summary>
        public string Description => _validator.GetErrorMessage(Name);

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand SubmitCommand => _submitCommand;

        private void Submit()
        {
            // The validator sees Name as typed, but the saved name is trimmed, so '  Tech ' is
            // stored as 'Tech'.
            _watchlistManagerService.CreateWatchlist(Name.Trim(), _brokerName, _source.Symbols)
                .OnCompleted(created =>
                {
                    // A failed result or a null value leaves the current watchlist as it was and
                    // tracks nothing.
                    if (created.Succeed && created.Value != null)
                    {
                        _currentWatchlistService.Current = created.Value;
                        _analyticService.Track(new WatchlistCreatedAnalyticEvent("Duplicate"));
                    }
                });
            // The dialog closes without waiting for the creation to finish.
            _navigationService.Close(this);
        }
    }
}
