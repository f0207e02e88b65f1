/*
 * Card holding one ROI chart and a selector with one entry per StrategyRoiPeriod value, in the
 * enum's value order. Each entry calls back into Select, which marks that entry alone as selected
 * and feeds the chart the points the supplied function returns for that period. Refresh reruns
 * this for the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The ROI chart with its periods: picking a period selects it and shows its points.
    /// </summary>
    public sealed class RoiCardViewModel : ViewModelBase, IFollowerRoiCardViewModel, IStrategyProviderRoiCardViewModel
    {
        private readonly RoiChartViewModel _chart;
        private readonly Func<StrategyRoiPeriod, IReadOnlyList<Roi>> _roisOfPeriod;

        public RoiCardViewModel(bool isLive, Func<StrategyRoiPeriod, IReadOnlyList<Roi>> roisOfPeriod)
        {
            _roisOfPeriod = roisOfPeriod;
            _chart = new RoiChartViewModel(isLive, StrategyRoiPeriod.AllTime);
            // The list and the function must be set before the first Select below, which reads
            // both. The chart's starting period is replaced at once by the first entry's.
            StatisticPeriodsList = Enum.GetValues(typeof(StrategyRoiPeriod)).Cast<StrategyRoiPeriod>()
                .Select(p => (IRoiPeriodViewModel)new RoiPeriodViewModel(p, Select)).ToList();
            Select((RoiPeriodViewModel)StatisticPeriodsList[0]);
        }

        public IReadOnlyList<IRoiPeriodViewModel> StatisticPeriodsList { get; }

        public RoiChartViewModel RoiChartViewModel => _chart;

        /// <summary>Shows the selected period's points again, as the source tells them now.</summary>
        public void Refresh()
        {
            // The constructor always selects one entry and Select keeps exactly one selected, so
            // First finds it; the cast holds because the list holds only RoiPeriodViewModel items.
            Select(StatisticPeriodsList.Cast<RoiPeriodViewModel>().First(p => p.IsSelected));
        }

        private void Select(RoiPeriodViewModel period)
        {
            foreach (RoiPeriodViewModel item in StatisticPeriodsList)
            {
                item.IsSelected = item == period;
            }

            _chart.Update(period.Period, _roisOfPeriod(period.Period));
        }
    }
}
