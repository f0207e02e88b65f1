using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The strategy's followers and the funds that copy it.
    /// </summary>
    public interface IStrategyProviderFollowersCardViewModel : INotifyPropertyChanged
    {
        bool IsLoading { get; }

        long? ActiveFollowersCount { get; }

        long? AllTimeFollowersCount { get; }

        string LiveFollowingFundsInUsdFormatted { get; }

        IStrategyProviderFollowersChartViewModel FollowersChartViewModel { get; }
    }
}
