/*
 * Lists the favourite strategies. It reads them from the shared favourites store through the
 * services handed to the base class, and rebuilds whenever the store raises Changed. Dispose
 * unhooks that handler, so the single-instance store stops calling into a disposed tab.
 */
using System.Collections.Generic;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The strategies the user marked as favourite.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(FavoriteStrategyProvidersTabViewModel))]
    public sealed class FavoriteStrategyProvidersTabViewModel : StrategyProvidersTabViewModelBase, IFavoriteStrategyProvidersTabViewModel
    {
        public FavoriteStrategyProvidersTabViewModel(StrategyProviderListServices services)
            : base(services)
        {
            services.Favorites.Changed += Rebuild;
            // The first build shows favourites the store already holds, since Changed may have
            // fired before this tab existed.
            Rebuild();
        }

        public string Title => "Favourites";

        public override void Dispose()
        {
            Services.Favorites.Changed -= Rebuild;
            base.Dispose();
        }

        protected override IEnumerable<IStrategyProvider> GetStrategyProviders()
        {
            return Services.Favorites.Favorites;
        }
    }
}
