/*
 * Keeps the feed's list of cards in step with the repository of events, and tells the view when
 * the list, the loading state or the new-events flag changes. The constructor subscribes to the
 * repository's events and builds the first list. OnItemsChanged rebuilds the list on every change,
 * reusing the card of each event still present and disposing the cards of events that went away.
 * Scrolling reports the last shown index, which asks the repository for older history near the
 * end. ShowNewEvents asks for newer events and marks the feed refreshing until the items change or
 * loading stops. Dispose drops the subscriptions and the cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter
{
    /// <summary>
    /// The feed of events: newest first as the repository holds them, newer ones on request (at once when the
    /// feed opens), older ones loaded as the user scrolls near the end.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BlotterAppViewModel))]
    public sealed class BlotterAppViewModel : ViewModelBase, INavigatableViewModel, ITabToolbarItemsProvider, IDisposable
    {
        /// <summary>
        /// How many items from the end the last shown index must reach before older history is
        /// requested.
        /// </summary>
        private const int LoadMoreDistance = 3;

        private readonly IBlotterItemRepository _repository;
        private readonly BlotterItemViewModelFactory _factory;
        /// <summary>
        /// Cards keyed by the event they show, so that a rebuild can reuse a card instead of making
        /// it again.
        /// </summary>
        private Dictionary<IBlotterItem, BlotterItemViewModelBase> _viewModels = new Dictionary<IBlotterItem, BlotterItemViewModelBase>();
        /// <summary>
        /// The cards in the repository's order; the list is replaced as a whole on each change and
        /// never changed in place.
        /// </summary>
        private IReadOnlyList<IBlotterItemViewModel> _items = new IBlotterItemViewModel[0];
        private bool _isRefreshing;
        private int _lastShownItemIndex;

        public BlotterAppViewModel(IBlotterItemRepository repository, BlotterItemViewModelFactory factory, INavigationService navigationService)
        {
            _repository = repository;
            _factory = factory;
            LoadingStatusViewModel = new LoadingStatusViewModel(repository);
            HasNewEventsViewModel = new ValueViewModel<bool>(repository.HasUpdates.Value);
            ShowNewEventsCommand = new MobileCommand(ShowNewEvents);
            RetryCommand = new MobileCommand(repository.Refresh);
            ToolbarItems = new IToolbarItemViewModel[]
            {
                new ToolbarItemViewModel(MobileStrings.Blotter, TabToolbarItemKind.Filter, new MobileCommand(navigationService.Navigate<FilterEventsViewModel>))
            };
            _repository.Items.Changed += OnItemsChanged;
            _repository.IsLoadingChanged += OnLoadingChanged;
            _repository.HasUpdates.Invalidated += OnHasUpdatesChanged;
            // HasMoreHistory shares OnLoadingChanged because the loading-more row depends on it as
            // well as on IsLoading.
            _repository.HasMoreHistory.Invalidated += OnLoadingChanged;
            // Builds the first list before any change arrives; it also clears IsRefreshing, so it
            // must run before ShowNewEvents below or it would cancel that refresh state at once.
            OnItemsChanged();

            // A feed opened anew shows the events made since the last load.
            if (repository.HasUpdates.Value)
            {
                ShowNewEvents();
            }
        }

        public string AnalyticScreenId => "Blotter";

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public BlotterStatusViewModel ErrorViewModel { get; } = new BlotterStatusViewModel();

        public BlotterStatusViewModel LoadingMoreViewModel { get; } = new BlotterStatusViewModel();

        public ValueViewModel<bool> HasNewEventsViewModel { get; }

        public IMobileCommand ShowNewEventsCommand { get; }

        public IMobileCommand RetryCommand { get; }

        public IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

        public IReadOnlyList<IBlotterItemViewModel> Items => _items;

        public bool AreItemsVisible => _items.Count > 0;

        /// <summary>
        /// Shown only once loading has stopped, so an empty list during the first load does not
        /// read as no events.
        /// </summary>
        public bool IsNoEventsFoundTextVisible => !_repository.IsLoading && _items.Count == 0;

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public int LastShownItemIndex
        {
            get => _lastShownItemIndex;
            set
            {
                _lastShownItemIndex = value;
                // Requests history once the index reaches the last LoadMoreDistance items. With 20
                // items, index 17 or higher asks (17 >= 20 - 3) and index 16 does not. Nothing is
                // requested while a load runs or when no history is left. With no items the
                // threshold is -3, so any index asks.
                if (value >= _items.Count - LoadMoreDistance && _repository.HasMoreHistory.Value && !_repository.IsLoading)
                {
                    _repository.RequestMoreHistory();
                }
            }
        }

        /// <summary>
        /// Removes the same handlers the constructor added; the cards are disposed here because the
        /// feed made them through the factory and owns them.
        /// </summary>
        public void Dispose()
        {
            _repository.Items.Changed -= OnItemsChanged;
            _repository.IsLoadingChanged -= OnLoadingChanged;
            _repository.HasUpdates.Invalidated -= OnHasUpdatesChanged;
            _repository.HasMoreHistory.Invalidated -= OnLoadingChanged;
            LoadingStatusViewModel.Dispose();
            foreach (BlotterItemViewModelBase viewModel in _viewModels.Values)
            {
                viewModel.Dispose();
            }
        }

        private void ShowNewEvents()
        {
            IsRefreshing = true;
            _repository.RequestUpdates();
        }

        private void OnItemsChanged()
        {
            // Walks the repository's items in order: an event already shown keeps its card, and a
            // new one gets a card from the factory.
            var viewModels = new Dictionary<IBlotterItem, BlotterItemViewModelBase>();
            foreach (IBlotterItem item in _repository.Items)
            {
                if (!_viewModels.TryGetValue(item, out BlotterItemViewModelBase viewModel))
                {
                    viewModel = _factory.Create(item);
                }

                viewModels[item] = viewModel;
            }

            // Cards whose event left the repository are disposed before the old dictionary is
            // dropped.
            foreach (BlotterItemViewModelBase removed in _viewModels.Where(p => !viewModels.ContainsKey(p.Key)).Select(p => p.Value))
            {
                removed.Dispose();
            }

            _viewModels = viewModels;
            // Each lookup finds a card because the loop above mapped every item of Items.
            _items = _repository.Items.Select(i => (IBlotterItemViewModel)viewModels[i]).ToList();
            // Any change of items ends a refresh started by ShowNewEvents.
            IsRefreshing = false;
            RaisePropertyChanged(nameof(Items));
            RaisePropertyChanged(nameof(AreItemsVisible));
            RaisePropertyChanged(nameof(IsNoEventsFoundTextVisible));
        }

        private void OnLoadingChanged()
        {
            // The loading-more row shows only while older history loads below a list that already
            // has items; the first load of an empty feed does not show it.
            LoadingMoreViewModel.IsVisible = _repository.IsLoading && _repository.HasMoreHistory.Value && _items.Count > 0;
            // A load that ends without changing the items still ends the refresh.
            if (!_repository.IsLoading)
            {
                IsRefreshing = false;
            }

            RaisePropertyChanged(nameof(IsNoEventsFoundTextVisible));
        }

        private void OnHasUpdatesChanged()
        {
            HasNewEventsViewModel.Value = _repository.HasUpdates.Value;
        }
    }
}
