/*
 * The Time tab: time frame periods built from the minute values, with the base class handling
 * selection, favourites and apply.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public sealed class PeriodSelectorStandardTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorStandardTabViewModel(IChartFramePeriodSelectionService selection,
                                                  IFavoriteChartFramePeriodPersistenceService favorites,
                                                  Action<ChartFramePeriod> apply)
            : base(ChartFramePeriodType.TimeFrame, PeriodValues.TimeFrameMinutes, selection, favorites, apply)
        {
        }
    }
}
