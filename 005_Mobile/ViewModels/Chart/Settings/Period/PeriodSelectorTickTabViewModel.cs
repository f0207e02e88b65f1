/*
 * Defines the tick tab of the period picker. It passes the base the TickFrame type and a fixed
 * ascending list of sixteen values from 1 to 1000, plus the shared selection, favorites and apply
 * callback.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public sealed class PeriodSelectorTickTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorTickTabViewModel(IChartFramePeriodSelectionService selection,
                                              IFavoriteChartFramePeriodPersistenceService favorites,
                                              Action<ChartFramePeriod> apply)
            : base(ChartFramePeriodType.TickFrame, new[] { 1, 2, 3, 5, 10, 15, 20, 25, 30, 50, 100, 200, 300, 500, 750, 1000 }, selection, favorites, apply)
        {
        }
    }
}
