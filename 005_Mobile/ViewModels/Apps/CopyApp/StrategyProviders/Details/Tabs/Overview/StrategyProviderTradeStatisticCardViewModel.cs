/*
 * Builds a strategy's trade statistics card. The constructor starts one background load that asks
 * the trading repository for the strategy's trading data. When data comes back, the load sets
 * TradeStatisticViewModel from its deals and balance, and the view learns of it through property
 * change notification. The period command can never run, so the card offers a single period.
 */
using System.Threading.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Trading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// A strategy's trade statistics, worked out from the closed deals the copy trading service sends (its
    /// last ones, the only period there is to show).
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderTradeStatisticCardViewModel))]
    public sealed class StrategyProviderTradeStatisticCardViewModel : ViewModelBase, IStrategyProviderTradeStatisticCardViewModel
    {
        private ICopyTradeStatisticViewModel _tradeStatistic;

        public StrategyProviderTradeStatisticCardViewModel(IStrategyProvider strategyProvider, IStrategyProviderTradingRepository tradingRepository)
        {
            // The load is not awaited, so the constructor returns at once and
            // TradeStatisticViewModel stays null until the repository answers.
            _ = LoadAsync(strategyProvider, tradingRepository);
        }

        public ICopyTradeStatisticViewModel TradeStatisticViewModel
        {
            get => _tradeStatistic;
            private set => SetProperty(ref _tradeStatistic, value);
        }

        /// <summary>
        /// The can-execute delegate always returns false, so the view keeps period switching
        /// disabled.
        /// </summary>
        public IMobileCommand ChangeStatisticPeriodCommand { get; } = new MobileCommand(() => { }, () => false);

        private async Task LoadAsync(IStrategyProvider strategyProvider, IStrategyProviderTradingRepository tradingRepository)
        {
            StrategyProviderTrading trading = await tradingRepository.GetTradingAsync(strategyProvider, PublicCancellationToken.None);
            // A null result leaves the property null, so the card gets no statistics to show.
            if (trading != null)
            {
                TradeStatisticViewModel = new CopyTradeStatisticViewModel(trading.Deals, trading.Balance, strategyProvider.Details?.DepositCurrency, "Last deals");
            }
        }
    }
}
