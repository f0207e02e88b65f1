/*
 * The Heikin Ashi tab: Heikin Ashi frame periods built from the time-frame minute values, with
 * selection, favourites and apply handled by the base class.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public sealed class PeriodSelectorHeikinAshiTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorHeikinAshiTabViewModel(IChartFramePeriodSelectionService selection,
                                                    IFavoriteChartFramePeriodPersistenceService favorites,
                                                    Action<ChartFramePeriod> apply)
            : base(ChartFramePeriodType.HeikinAshiFrame, PeriodValues.TimeFrameMinutes, selection, favorites, apply)
        {
        }
    }
}
