/*
 * Footer of a strategy list tab; it never reports more to load.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public sealed class StrategyProvidersTabFooterViewModel : ViewModelBase, IStrategyProvidersTabFooterViewModel
    {
        public bool CanLoadMore => false;
    }
}
