/*
 * History tab that loads a strategy's closed deals from the trading repository once, starting in
 * the constructor without awaiting. Until the load ends, IsLoading is true and the list is empty.
 * After it ends, the deals are wrapped in deal view models, the realized total follows them, and
 * IsLoading turns false. The tab serves as its own loading status view model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Trading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    /// <summary>
    /// A strategy's closed deals and their sum, loaded once when the tab is made.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderHistoryTabViewModel))]
    public sealed class StrategyProviderHistoryTabViewModel : ViewModelBase, IStrategyProviderHistoryTabViewModel, ILoadingStatusViewModel
    {
        private IReadOnlyList<IStrategyProviderDealViewModel> _items = new IStrategyProviderDealViewModel[0];
        private bool _isLoading = true;

        public StrategyProviderHistoryTabViewModel(IStrategyProvider strategyProvider, IStrategyProviderTradingRepository tradingRepository)
        {
            _ = LoadAsync(strategyProvider, tradingRepository);
        }

        public string Title => "History";

        public IReadOnlyList<IStrategyProviderDealViewModel> Items
        {
            get => _items;
            private set
            {
                SetProperty(ref _items, value);
                // RealizedPL has no field of its own, so its change is raised together with the
                // list's.
                RaisePropertyChanged(nameof(RealizedPL));
            }
        }

        public ILoadingStatusViewModel LoadingStatusViewModel => this;

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Null, not 0, when there are no deals; otherwise the sum of the deals' net P/L, so deals
        /// of 10 and -4 give 6.
        /// </summary>
        public decimal? RealizedPL => Items.Count == 0 ? (decimal?)null : Items.Sum(i => i.NetPL);

        private async Task LoadAsync(IStrategyProvider strategyProvider, IStrategyProviderTradingRepository tradingRepository)
        {
            StrategyProviderTrading trading = await tradingRepository.GetTradingAsync(strategyProvider, PublicCancellationToken.None);
            // A null result leaves the list empty, but loading still ends.
            if (trading != null)
            {
                Items = trading.Deals.Select(d => (IStrategyProviderDealViewModel)new StrategyProviderDealViewModel(d)).ToList();
            }

            IsLoading = false;
        }
    }
}
