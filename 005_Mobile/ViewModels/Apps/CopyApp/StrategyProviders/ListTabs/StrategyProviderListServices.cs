using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// Where the lists of strategies take them from (the strategies of the user's copyings, the ones
    /// the domain knows) and how they open one.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(StrategyProviderListServices))]
    public sealed class StrategyProviderListServices
    {
        private readonly INavigationService _navigationService;
        private readonly IFactory<IStrategyProvider, StrategyProviderDetailsTabbedViewModel> _detailsFactory;

        public StrategyProviderListServices(
            IFollowerRepository followerRepository,
            FavoriteStrategyProvidersStore favorites,
            INavigationService navigationService,
            IFactory<IStrategyProvider, StrategyProviderDetailsTabbedViewModel> detailsFactory)
        {
            FollowerRepository = followerRepository;
            Favorites = favorites;
            _navigationService = navigationService;
            _detailsFactory = detailsFactory;
        }

        public IFollowerRepository FollowerRepository { get; }

        public FavoriteStrategyProvidersStore Favorites { get; }

        public IEnumerable<IStrategyProvider> KnownStrategyProviders =>
            FollowerRepository.Followers.Select(f => f.StrategyProvider).GroupBy(s => s.Id).Select(g => g.First());

        public void ShowDetails(IStrategyProvider strategyProvider)
        {
            _navigationService.Navigate(_detailsFactory.Create(strategyProvider));
        }
    }
}
