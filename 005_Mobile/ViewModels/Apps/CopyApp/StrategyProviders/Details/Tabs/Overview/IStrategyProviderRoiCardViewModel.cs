/*
 * Exposes the ROI card's selectable periods and its return chart.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The strategy's return over the chosen period.
    /// </summary>
    public interface IStrategyProviderRoiCardViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Each period carries a title, a selected flag and a select command.
        /// </summary>
        IReadOnlyList<IRoiPeriodViewModel> StatisticPeriodsList { get; }

        RoiChartViewModel RoiChartViewModel { get; }
    }
}
