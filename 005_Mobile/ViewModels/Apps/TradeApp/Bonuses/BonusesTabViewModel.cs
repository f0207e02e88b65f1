/*
 * Keeps the bonus tab's rows in step with the repository, rebuilding them whenever its items
 * change, and exposes the summary and loading-status view models alongside. Dispose unhooks the
 * handler and disposes both child view models, so the tab owns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Bonuses;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// The account's bonus transactions, newest first, with the totals below them.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BonusesTabViewModel))]
    public class BonusesTabViewModel : ViewModelBase, ITabViewModel, IMainBonusesTabViewModel, IDisposable
    {
        private readonly IBonusTransactionRepository _repository;
        private IReadOnlyList<BonusViewModel> _items;

        public BonusesTabViewModel(IBonusTransactionRepository repository, IBonusesPageViewModel bonusesPageViewModel)
        {
            _repository = repository;
            BonusesPageViewModel = bonusesPageViewModel;
            // The loading status watches the same repository and is disposed with the tab.
            LoadingStatusViewModel = new LoadingStatusViewModel(repository);
            _repository.Items.Changed += OnItemsChanged;
            // Fills the list at once, so rows already in the repository show before the first
            // change event.
            OnItemsChanged();
        }

        public string Title => "Bonuses";

        public IReadOnlyList<BonusViewModel> Items
        {
            get => _items;
            private set => SetProperty(ref _items, value);
        }

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public void Dispose()
        {
            _repository.Items.Changed -= OnItemsChanged;
            LoadingStatusViewModel.Dispose();
            (BonusesPageViewModel as IDisposable)?.Dispose();
        }

        private void OnItemsChanged()
        {
            // The whole list is rebuilt on every change, newest first. It is stored as a new
            // array, so SetProperty sees a new value and notifies.
            Items = _repository.Items
                .OrderByDescending(t => t.DateTime)
                .Select(t => new BonusViewModel(t))
                .ToArray();
        }
    }
}
