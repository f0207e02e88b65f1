using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    /// <summary>
    /// A strategy's closed deals and their sum. The domain has no source of them yet, so the list is
    /// empty and not loading.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderHistoryTabViewModel))]
    public sealed class StrategyProviderHistoryTabViewModel : ViewModelBase, IStrategyProviderHistoryTabViewModel, ILoadingStatusViewModel
    {
        public string Title => "History";

        public IReadOnlyList<IStrategyProviderDealViewModel> Items { get; } = new IStrategyProviderDealViewModel[0];

        public ILoadingStatusViewModel LoadingStatusViewModel => this;

        public bool IsLoading => false;

        public decimal? RealizedPL => Items.Count == 0 ? (decimal?)null : Items.Sum(i => i.NetPL);
    }
}
