using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Panels;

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
