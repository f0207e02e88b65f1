using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// A period the ROI chart can show.
    /// </summary>
    public interface IRoiPeriodViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        bool IsSelected { get; }

        IMobileCommand SelectCommand { get; }
    }
}
