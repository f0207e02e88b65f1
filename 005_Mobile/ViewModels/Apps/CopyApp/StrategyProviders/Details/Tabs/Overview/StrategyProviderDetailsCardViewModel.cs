/*
 * Details card that wraps the strategy in a main details view model once, at construction, and
 * always reports USD as its currency code.
 */
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public sealed class StrategyProviderDetailsCardViewModel : ViewModelBase, IStrategyProviderDetailsCardViewModel
    {
        public StrategyProviderDetailsCardViewModel(IStrategyProvider strategyProvider)
        {
            MainDetailsViewModel = new StrategyProviderMainDetailsViewModel(strategyProvider);
        }

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        public string UsdCurrencyCode => "USD";
    }
}
