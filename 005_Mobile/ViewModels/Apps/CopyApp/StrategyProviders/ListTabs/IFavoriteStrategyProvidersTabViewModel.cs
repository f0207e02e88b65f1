/*
 * Contract for the favourites tab: list items, card mode, an empty-list text flag, the search and
 * a loading flag, with no footer or show-more command.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The strategies the user marked as favourite.
    /// </summary>
    public interface IFavoriteStrategyProvidersTabViewModel : ITabViewModel
    {
        bool IsViewModeUseCard { get; }

        IReadOnlyList<IStrategyProviderListItemViewModel> StrategyProviders { get; }

        bool IsNoStrategiesFoundTextVisible { get; }

        IStrategyProvidersSearchViewModel SearchViewModel { get; }

        bool IsLoading { get; }
    }
}
