/*
 * Keeps the list of watchlist view models and the selection in step with the repository and the
 * current-watchlist service, and runs the add, edit and create commands. Three events drive it:
 * repository changes rebuild the list, current changes re-raise the selection and two command
 * states, and readiness changes re-raise the ready flag and the create command. Creating and
 * duplicating share one path: a name dialog, then a call to the manager service whose success
 * makes the new watchlist current. Dispose ends the subscriptions and disposes the watchlist view
 * models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Picks, creates and edits watchlists. A read-only watchlist (popular markets) is edited by
    /// first saving a copy of it under a new name.
    /// </summary>
    public class WatchlistHeaderViewModel : ViewModelBase, IWatchlistHeaderViewModel, IDisposable
    {
        private readonly IAllWatchlistRepository _repository;
        private readonly ICurrentWatchlistService _currentWatchlistService;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Sent along with every watchlist this view model creates.
        /// </summary>
        private readonly string _brokerName;
        private readonly MobileCommand _addSymbolsCommand;
        private readonly MobileCommand _editSymbolsCommand;
        private readonly MobileCommand _createWatchlistCommand;
        private readonly IAnalyticService _analyticService;
        private IReadOnlyList<IWatchlistViewModel> _watchlists = Array.Empty<IWatchlistViewModel>();

        public WatchlistHeaderViewModel(
            IAllWatchlistRepository repository,
            ICurrentWatchlistService currentWatchlistService,
            IWatchlistManagerService watchlistManagerService,
            IDialogService dialogService,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration,
            IAnalyticService analyticService)
        {
            _repository = repository;
            _analyticService = analyticService;
            _currentWatchlistService = currentWatchlistService;
            _watchlistManagerService = watchlistManagerService;
            _dialogService = dialogService;
            _brokerName = buildConfiguration.OriginalImmutableSimplifiedName;
            // Symbols can be added only to an editable current watchlist, editing needs any
            // current watchlist, and creating waits until the manager service is ready.
            _addSymbolsCommand = new MobileCommand(navigationService.Navigate<FindAndAddSymbolTreeViewModel>, () => _currentWatchlistService.Current?.IsEditable == true);
            _editSymbolsCommand = new MobileCommand(() => EditAsync(navigationService), () => _currentWatchlistService.Current != null);
            _createWatchlistCommand = new MobileCommand(() => CreateAsync("Create watchlist", string.Empty, Array.Empty<string>()), () => WatchlistsAreReady);
            _repository.Items.Changed += OnItemsChanged;
            _currentWatchlistService.CurrentChanged += OnCurrentChanged;
            _watchlistManagerService.IsReadyChanged += OnIsReadyChanged;
            // Builds the first list from the repository's present items.
            OnItemsChanged();
        }

        public IReadOnlyList<IWatchlistViewModel> Watchlists
        {
            get => _watchlists;
            private set => SetProperty(ref _watchlists, value);
        }

        public IWatchlistViewModel SelectedWatchlist
        {
            // Matches by reference to the current model, and gives null when there is no current
            // watchlist or it is not in the list.
            get => Watchlists.OfType<WatchlistViewModel>().FirstOrDefault(w => ReferenceEquals(w.Model, _currentWatchlistService.Current));
            set
            {
                // Values that are not a WatchlistViewModel, null included, leave the current
                // watchlist as it is; an accepted change comes back through CurrentChanged.
                if (value is WatchlistViewModel watchlist)
                {
                    _currentWatchlistService.Current = watchlist.Model;
                }
            }
        }

        public bool WatchlistsAreReady => _watchlistManagerService.IsReady;

        public IMobileCommand AddSymbolsCommand => _addSymbolsCommand;

        public IMobileCommand EditSymbolsCommand => _editSymbolsCommand;

        public IMobileCommand CreateWatchlistCommand => _createWatchlistCommand;

        public virtual void Dispose()
        {
            _repository.Items.Changed -= OnItemsChanged;
            _currentWatchlistService.CurrentChanged -= OnCurrentChanged;
            _watchlistManagerService.IsReadyChanged -= OnIsReadyChanged;
            DisposeWatchlists();
        }

        private void OnItemsChanged()
        {
            // The old view models are disposed first, so they stop listening for name changes
            // before they are dropped.
            DisposeWatchlists();
            Watchlists = _repository.Items
                .Select(model => (IWatchlistViewModel)new WatchlistViewModel(model, _repository, _watchlistManagerService, _dialogService))
                .ToArray();
            // The selection is raised again because the list now holds new view model instances.
            RaisePropertyChanged(nameof(SelectedWatchlist));
        }

        private void OnCurrentChanged()
        {
            RaisePropertyChanged(nameof(SelectedWatchlist));
            _addSymbolsCommand.RaiseCanExecuteChanged();
            _editSymbolsCommand.RaiseCanExecuteChanged();
        }

        private void OnIsReadyChanged()
        {
            RaisePropertyChanged(nameof(WatchlistsAreReady));
            _createWatchlistCommand.RaiseCanExecuteChanged();
        }

        private Task EditAsync(INavigationService navigationService)
        {
            IWatchlistModel current = _currentWatchlistService.Current;
            // The command's can-execute requires a current watchlist.
            if (current.IsEditable)
            {
                navigationService.Navigate<EditWatchlistViewModel>();
                return Task.CompletedTask;
            }

            return DuplicateReadOnlyAsync(current);
        }

        /// <summary>
        /// A read-only watchlist is edited through a copy: here the name of the copy is asked in the plain input dialog.
        /// </summary>
        protected virtual Task DuplicateReadOnlyAsync(IWatchlistModel watchlist)
        {
            // The copy starts with the original's symbols and with its name as the default text.
            // That name is already taken, so the validator rejects it until the user changes it.
            return CreateAsync("This watchlist is read-only. Save a copy to edit it", watchlist.Name, watchlist.Symbols);
        }

        private async Task CreateAsync(string title, string defaultName, IEnumerable<string> symbols)
        {
            // Counted when the dialog opens, whether or not a watchlist is then created.
            _analyticService.Track(new CreateWatchlistOpenedAnalyticEvent());
            DialogResult<string> result = await _dialogService.ShowTextInputDialogAsync(new InputDialogOptions
            {
                Title = title,
                Description = "The name must not be empty or the name of another watchlist.",
                DefaultInputText = defaultName,
                OkButton = "OK",
                CancelButton = "Cancel",
                Validator = new WatchlistNameValidator(_repository.Items)
            });
            // A cancelled dialog creates nothing.
            if (!result.IsSuccess)
            {
                return;
            }

            // The name is trimmed, because the validator checks the trimmed form. The result
            // arrives in a callback rather than being awaited here.
            _watchlistManagerService.CreateWatchlist(result.Value.Trim(), _brokerName, symbols.ToArray())
                .OnCompleted(created =>
                {
                    if (created.Succeed && created.Value != null)
                    {
                        _currentWatchlistService.Current = created.Value;
                        // An empty default name means the create command started this, and a
                        // non-empty one means a duplicate. "Create watchlist" passes "", so it is
                        // tracked as "Create".
                        _analyticService.Track(new WatchlistCreatedAnalyticEvent(defaultName.Length == 0 ? "Create" : "Duplicate"));
                    }
                });
        }

        private void DisposeWatchlists()
        {
            // Only view models that implement IDisposable are disposed.
            foreach (IDisposable watchlist in _watchlists.OfType<IDisposable>())
            {
                watchlist.Dispose();
            }
        }
    }
}
