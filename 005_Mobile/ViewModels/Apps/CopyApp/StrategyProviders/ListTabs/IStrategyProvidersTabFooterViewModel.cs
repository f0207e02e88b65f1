using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The end of a list of strategies, loading more.
    /// </summary>
    public interface IStrategyProvidersTabFooterViewModel : INotifyPropertyChanged
    {
        bool CanLoadMore { get; }
    }
}
