/*
 * The contract for a copying's return card: the periods the user can pick and the chart that plots
 * the return for the picked period.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard
{
    /// <summary>
    /// The copying's return over the chosen period.
    /// </summary>
    public interface IFollowerRoiCardViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IRoiPeriodViewModel> StatisticPeriodsList { get; }

        RoiChartViewModel RoiChartViewModel { get; }
    }
}
