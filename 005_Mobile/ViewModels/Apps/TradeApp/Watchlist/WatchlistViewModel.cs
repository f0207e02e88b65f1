/*
 * Wraps one watchlist model for the picker: its name, kept current through the model's NameChanged
 * event, and commands to remove or rename it. Both commands act only on dynamic, editable
 * watchlists, ask the user through the dialog service, and leave the change itself to the manager
 * service. The new name or the removal reaches the view through the model and repository events.
 * Dispose ends the name subscription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Removes (after asking) and renames the user's own watchlists in the cloud.
    /// </summary>
    public sealed class WatchlistViewModel : ViewModelBase, IWatchlistViewModel, IDisposable
    {
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly IDialogService _dialogService;
        private readonly IDynamicWatchlistModel _dynamicModel;
        private readonly IAllWatchlistRepository _repository;

        public WatchlistViewModel(IWatchlistModel model, IAllWatchlistRepository repository, IWatchlistManagerService watchlistManagerService, IDialogService dialogService)
        {
            Model = model;
            _repository = repository;
            _watchlistManagerService = watchlistManagerService;
            _dialogService = dialogService;
            // Null when the model is not a dynamic watchlist, which disables both commands.
            _dynamicModel = model as IDynamicWatchlistModel;
            Model.NameChanged += OnNameChanged;
            RemoveWatchlistCommand = new MobileCommand(() => RemoveAsync(), () => IsRemovable);
            EditWatchlistCommand = new MobileCommand(() => RenameAsync(), () => _dynamicModel != null && model.IsEditable);
        }

        public IWatchlistModel Model { get; }

        public string Name => Model.Name;

        public bool IsRemovable => _dynamicModel != null && Model.IsEditable;

        public IMobileCommand RemoveWatchlistCommand { get; }

        public IMobileCommand EditWatchlistCommand { get; }

        public void Dispose()
        {
            Model.NameChanged -= OnNameChanged;
        }

        private void OnNameChanged(string name)
        {
            RaisePropertyChanged(nameof(Name));
        }

        private async Task RemoveAsync()
        {
            DialogResult<bool> result = await _dialogService.ShowConfirmationAsync(
                "Remove watchlist", $"Remove \"{Name}\"?", "Remove", "Cancel", PublicCancellationToken.None);
            // Removes only when the dialog succeeded and the user confirmed; cancelling or
            // declining does nothing.
            if (result.IsSuccess && result.Value)
            {
                _watchlistManagerService.RemoveWatchlist(_dynamicModel);
            }
        }

        private async Task RenameAsync()
        {
            DialogResult<string> result = await _dialogService.ShowTextInputDialogAsync(new InputDialogOptions
            {
                Title = "Rename watchlist",
                DefaultInputText = Name,
                OkButton = "OK",
                CancelButton = "Cancel",
                Validator = new WatchlistNameValidator(_repository.Items.Where(w => !ReferenceEquals(w, Model)))
            });
            // Blank input is ignored, and the name is trimmed before it is sent.
            if (result.IsSuccess && !string.IsNullOrWhiteSpace(result.Value))
            {
                _watchlistManagerService.RenameWatchlist(_dynamicModel, result.Value.Trim());
            }
        }
    }
}
