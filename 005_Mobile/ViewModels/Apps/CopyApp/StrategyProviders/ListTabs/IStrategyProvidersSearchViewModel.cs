using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The search by name over a list of strategies.
    /// </summary>
    public interface IStrategyProvidersSearchViewModel : INotifyPropertyChanged
    {
        string SearchText { get; set; }

        bool IsSearchVisible { get; }

        IMobileCommand HideFilterCommand { get; }
    }
}
