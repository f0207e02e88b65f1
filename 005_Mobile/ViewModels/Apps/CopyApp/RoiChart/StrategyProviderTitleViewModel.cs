/*
 * Copies a strategy provider's name and live flag once, at construction, for a title view; IsDemo
 * is always the opposite of IsLive.
 */
using Common.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public sealed class StrategyProviderTitleViewModel : ViewModelBase, IStrategyProviderTitleViewModel
    {
        public StrategyProviderTitleViewModel(IStrategyProvider strategyProvider)
        {
            Title = strategyProvider.Name;
            IsLive = strategyProvider.IsLive;
        }

        public string Title { get; }

        public bool IsLive { get; }

        public bool IsDemo => !IsLive;
    }
}
