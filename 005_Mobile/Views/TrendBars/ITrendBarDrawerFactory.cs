/*
 * Builds the drawer that matches a plot type, color theme and chart period.
 */
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Views.TrendBars
{
    public interface ITrendBarDrawerFactory
    {
        ITrendBarsDrawer Create(ChartPlotType plotType, Theme theme, ChartFramePeriod chartFramePeriod);
    }
}
