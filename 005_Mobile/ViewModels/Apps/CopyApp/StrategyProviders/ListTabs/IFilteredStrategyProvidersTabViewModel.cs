/*
 * Contract a view binds to for the filtered strategies tab: the list items, whether the empty-list
 * text shows, the search, a footer with a show-more command, and a loading status that the
 * implementing class returns as itself.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Panels;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The strategies that pass the filter, in the chosen order.
    /// </summary>
    public interface IFilteredStrategyProvidersTabViewModel : ITabViewModel
    {
        bool IsViewModeUseCard { get; }

        IReadOnlyList<IStrategyProviderListItemViewModel> StrategyProviders { get; }

        IStrategyProvidersTabFooterViewModel FooterViewModel { get; }

        IMobileCommand ShowMoreCommand { get; }

        bool IsNoStrategiesFoundTextVisible { get; }

        IStrategyProvidersSearchViewModel SearchViewModel { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }
    }
}
