/*
 * The Range tab: range frame periods built from the pip values, with the base class handling
 * selection, favourites and apply.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public sealed class PeriodSelectorRangeTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorRangeTabViewModel(IChartFramePeriodSelectionService selection,
                                               IFavoriteChartFramePeriodPersistenceService favorites,
                                               Action<ChartFramePeriod> apply)
            : base(ChartFramePeriodType.RangeFrame, PeriodValues.Pips, selection, favorites, apply)
        {
        }
    }
}
