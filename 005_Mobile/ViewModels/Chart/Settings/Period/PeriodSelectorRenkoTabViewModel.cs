/*
 * The Renko tab: Renko frame periods built from the pip values, with the base class handling
 * selection, favourites and apply.
 */
using System;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public sealed class PeriodSelectorRenkoTabViewModel : PeriodSelectorTabViewModelBase
    {
        public PeriodSelectorRenkoTabViewModel(IChartFramePeriodSelectionService selection,
                                               IFavoriteChartFramePeriodPersistenceService favorites,
                                               Action<ChartFramePeriod> apply)
            : base(ChartFramePeriodType.RenkoFrame, PeriodValues.Pips, selection, favorites, apply)
        {
        }
    }
}
