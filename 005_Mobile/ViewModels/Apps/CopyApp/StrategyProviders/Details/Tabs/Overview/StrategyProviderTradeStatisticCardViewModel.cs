using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// A strategy's trade statistics. The domain has no source of them yet, so there are none to show
    /// and no period to switch to.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderTradeStatisticCardViewModel))]
    public sealed class StrategyProviderTradeStatisticCardViewModel : ViewModelBase, IStrategyProviderTradeStatisticCardViewModel
    {
        public ICopyTradeStatisticViewModel TradeStatisticViewModel => null;

        public IMobileCommand ChangeStatisticPeriodCommand { get; } = new MobileCommand(null);
    }
}
