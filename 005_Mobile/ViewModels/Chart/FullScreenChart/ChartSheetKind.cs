/*
 * Names each sheet of the full-screen chart. ChartSheetViewModel maps only the first thirteen
 * kinds to sheets, so the last six are never opened there.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public enum ChartSheetKind
    {
        Symbol,
        TradingCentral,
        BbspNeutral,
        BbspLongShort,
        PlotType,
        FramePeriod,
        Options,
        Drawings,
        IndicatorList,
        EditPriceAlert,
        CreatePriceAlert,
        DrawingDetails,
        DrawingCoordinates,
        ChartFramePeriods,
        ChartIndicator,
        ChartTools,
        Main,
        Orders,
        Settings
    }
}
