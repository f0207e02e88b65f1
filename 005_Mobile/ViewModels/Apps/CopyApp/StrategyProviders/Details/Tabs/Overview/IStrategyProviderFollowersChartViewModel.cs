using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// Followers of the last three months, as bars.
    /// </summary>
    public interface IStrategyProviderFollowersChartViewModel : INotifyPropertyChanged
    {
        float Month1Percent { get; }

        string Month1FormattedLabel { get; }

        float Month2Percent { get; }

        string Month2FormattedLabel { get; }

        float Month3Percent { get; }

        string Month3FormattedLabel { get; }
    }
}
