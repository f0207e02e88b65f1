/*
 * Base of the strategy list tabs: a derived class supplies the strategies, and Rebuild filters
 * them by the search text, wraps each in a disposable row, and raises the list, empty-text and
 * loading properties. Old rows are disposed before new ones are made, so their event subscriptions
 * do not pile up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// A list of strategies narrowed by the search text; rebuilt when the source or the text changes.
    /// </summary>
    public abstract class StrategyProvidersTabViewModelBase : ViewModelBase, ITabToolbarItemsProvider, IDisposable
    {
        private readonly StrategyProviderListServices _services;
        /// <summary>
        /// Starts empty so that Dispose and the first Rebuild can walk it before any list is built.
        /// </summary>
        private List<StrategyProviderListItemViewModel> _items = new List<StrategyProviderListItemViewModel>();

        protected StrategyProvidersTabViewModelBase(StrategyProviderListServices services)
        {
            _services = services;
            Search.SearchTextChanged += Rebuild;
        }

        /// <summary>
        /// A new array is made on each read; the filtered tab reads it once and extends it.
        /// </summary>
        public virtual IReadOnlyList<IToolbarItemViewModel> ToolbarItems =>
            new IToolbarItemViewModel[] { new ToolbarItemViewModel(null, TabToolbarItemKind.Search, Search.ShowSearchCommand) };

        public bool IsViewModeUseCard => false;

        public IReadOnlyList<IStrategyProviderListItemViewModel> StrategyProviders => _items;

        /// <summary>
        /// Hidden while the repository is not ready, so an empty list during loading shows no "not
        /// found" text.
        /// </summary>
        public bool IsNoStrategiesFoundTextVisible => !IsLoading && _items.Count == 0;

        public bool IsLoading => !_services.StrategyProviderRepository.IsReady;

        public IStrategyProvidersSearchViewModel SearchViewModel => Search;

        protected StrategyProvidersSearchViewModel Search { get; } = new StrategyProvidersSearchViewModel();

        protected StrategyProviderListServices Services => _services;

        public virtual void Dispose()
        {
            DisposeItems();
        }

        protected abstract IEnumerable<IStrategyProvider> GetStrategyProviders();

        protected void Rebuild()
        {
            DisposeItems();
            // ToList makes the rows once per rebuild so they can be disposed later. A deferred
            // query would make new rows on every read.
            _items = GetStrategyProviders()
                .Where(s => Search.Matches(s.Name))
                .Select(s => new StrategyProviderListItemViewModel(s, _services.Favorites, _services.RoiRepository, _services.ShowDetails))
                .ToList();
            RaisePropertyChanged(nameof(StrategyProviders));
            RaisePropertyChanged(nameof(IsNoStrategiesFoundTextVisible));
            RaisePropertyChanged(nameof(IsLoading));
        }

        private void DisposeItems()
        {
            foreach (StrategyProviderListItemViewModel item in _items)
            {
                item.Dispose();
            }
        }
    }
}
