/*
 * Exported as the ITrendBarDrawerFactory; each call returns a new TrendBarsDrawer set up with the
 * plot type, the theme's palette and a Heikin-Ashi flag.
 */
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Views.TrendBars
{
    [Export(typeof(ITrendBarDrawerFactory))]
    public sealed class TrendBarDrawerFactory : ITrendBarDrawerFactory
    {
        public ITrendBarsDrawer Create(ChartPlotType plotType, Theme theme, ChartFramePeriod chartFramePeriod)
        {
            // A null period gives null here, which never equals the Heikin-Ashi type, so plain
            // bars are drawn.
            var isHeikinAshi = chartFramePeriod?.Type == ChartFramePeriodType.HeikinAshiFrame;
            return new TrendBarsDrawer(plotType, TrendBarColors.For(theme), isHeikinAshi);
        }
    }
}
