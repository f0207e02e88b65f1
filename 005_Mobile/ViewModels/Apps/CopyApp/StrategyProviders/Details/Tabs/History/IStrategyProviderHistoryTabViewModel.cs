using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Base.Tabs;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    /// <summary>
    /// The strategy's closed deals and their realized profit.
    /// </summary>
    public interface IStrategyProviderHistoryTabViewModel : ITabViewModel
    {
        IReadOnlyList<IStrategyProviderDealViewModel> Items { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        decimal? RealizedPL { get; }
    }
}
