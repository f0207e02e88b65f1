/*
 * Bundles what every strategy list tab needs: the strategy and ROI repositories, the favourites
 * store, and a way to open a strategy's details page. Tabs read the current strategies through
 * KnownStrategyProviders and pass ShowDetails to each row.
 */
using System.Collections.Generic;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// Where the lists of strategies take them from (the strategies the copy trading service offers)
    /// and how they open one.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(StrategyProviderListServices))]
    public sealed class StrategyProviderListServices
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Makes the tabbed details page model for a given strategy.
        /// </summary>
        private readonly IFactory<IStrategyProvider, StrategyProviderDetailsTabbedViewModel> _detailsFactory;

        public StrategyProviderListServices(
            IStrategyProviderRepository strategyProviderRepository,
            IStrategyRoiRepository roiRepository,
            FavoriteStrategyProvidersStore favorites,
            INavigationService navigationService,
            IFactory<IStrategyProvider, StrategyProviderDetailsTabbedViewModel> detailsFactory)
        {
            StrategyProviderRepository = strategyProviderRepository;
            RoiRepository = roiRepository;
            Favorites = favorites;
            _navigationService = navigationService;
            _detailsFactory = detailsFactory;
        }

        public IStrategyProviderRepository StrategyProviderRepository { get; }

        public IStrategyRoiRepository RoiRepository { get; }

        public FavoriteStrategyProvidersStore Favorites { get; }

        /// <summary>
        /// Read from the repository on every access, so each rebuild sees the current strategies.
        /// </summary>
        public IEnumerable<IStrategyProvider> KnownStrategyProviders => StrategyProviderRepository.StrategyProviders;

        public void ShowDetails(IStrategyProvider strategyProvider)
        {
            // Navigation receives a delegate, so a details page model is made through the factory
            // only when the delegate is invoked, one per call.
            _navigationService.Navigate(() => _detailsFactory.Create(strategyProvider));
        }
    }
}
