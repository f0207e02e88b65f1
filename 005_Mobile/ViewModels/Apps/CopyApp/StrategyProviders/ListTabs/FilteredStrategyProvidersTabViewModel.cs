/*
 * Builds the strategies tab: known strategies pass the filter and are sorted, then the base class
 * narrows them by the search text and wraps each one in a list row. A change to the filter, to the
 * sort order or to the repository's readiness triggers a full rebuild, and Dispose removes those
 * three subscriptions. The toolbar adds filter, help and a sort menu to the base class's search
 * button.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Sort;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The known strategies that pass the filter and the search; its toolbar also leads to becoming a
    /// strategy provider.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FilteredStrategyProvidersTabViewModel))]
    public sealed class FilteredStrategyProvidersTabViewModel : StrategyProvidersTabViewModelBase, IFilteredStrategyProvidersTabViewModel, ILoadingStatusViewModel
    {
        private readonly StrategyProvidersFilterViewModel _filter;
        private readonly StrategyProvidersSorting _sorting;

        public FilteredStrategyProvidersTabViewModel(StrategyProviderListServices services, StrategyProvidersFilterViewModel filter, StrategyProvidersSorting sorting,
            INavigationService navigationService, IFactory<ISortStrategyProvidersViewModel> sortDialogFactory)
            : base(services)
        {
            _filter = filter;
            // Each source of change rebuilds the whole list. Dispose removes these same handlers,
            // which would otherwise keep this tab reachable from the filter, the sorting and the
            // repository.
            _filter.Changed += Rebuild;
            _sorting = sorting;
            _sorting.Changed += Rebuild;
            // A readiness change also refreshes IsLoading and the empty-list text, because Rebuild
            // raises both.
            services.StrategyProviderRepository.IsReadyChanged += Rebuild;
            // Can run only while the footer reports that more can be loaded, and running it
            // rebuilds the list.
            ShowMoreCommand = new MobileCommand(Rebuild, () => FooterViewModel.CanLoadMore);
            // Built once and kept as a list, in this order: search from the base class, then
            // filter, help, and a more-options menu that holds the sort entry.
            ToolbarItems = base.ToolbarItems
                .Append(new ToolbarItemViewModel(null, TabToolbarItemKind.Filter, new MobileCommand(navigationService.Navigate<StrategyProvidersFilterViewModel>)))
                .Append(new ToolbarItemViewModel(MobileStrings.BecomeStrategyProviderToEarnMoreByBroadcastingYourTradingStrategies, TabToolbarItemKind.Help,
                    new MobileCommand(navigationService.Navigate<BecomeStrategyProviderPageViewModel>)))
                .Append(new ToolbarMenuViewModel(null, TabToolbarItemKind.MoreOptions, new IToolbarItemViewModel[]
                {
                    new ToolbarItemViewModel(MobileStrings.SortBy, TabToolbarItemKind.SortList, new MobileCommand(() => navigationService.Navigate(() => sortDialogFactory.Create())))
                }))
                .ToList();
            // Runs last because GetStrategyProviders reads _filter and _sorting. The base
            // constructor only subscribes to the search and does not build the list.
            Rebuild();
        }

        public string Title => "Strategies";

        public IStrategyProvidersTabFooterViewModel FooterViewModel { get; } = new StrategyProvidersTabFooterViewModel();

        public IMobileCommand ShowMoreCommand { get; }

        public override IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

        public ILoadingStatusViewModel LoadingStatusViewModel => this;

        public override void Dispose()
        {
            _filter.Changed -= Rebuild;
            _sorting.Changed -= Rebuild;
            Services.StrategyProviderRepository.IsReadyChanged -= Rebuild;
            base.Dispose();
        }

        protected override IEnumerable<IStrategyProvider> GetStrategyProviders()
        {
            // The filter comes first, then the sort. The base class applies the search text
            // afterwards to the sorted result.
            return _sorting.Sort(Services.KnownStrategyProviders.Where(_filter.Matches));
        }
    }
}
