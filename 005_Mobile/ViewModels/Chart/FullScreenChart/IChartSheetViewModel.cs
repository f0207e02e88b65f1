/*
 * Describes the sheets of the full-screen chart: which sheet kind is selected, a command that
 * hides it, and one view model per sheet kind for the view to bind to. The colors come from the
 * inherited provider, and changes are announced through INotifyPropertyChanged.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Nullable, so it can name no sheet at all. Create compares it with a kind before
        /// toggling, so that an already open sheet is not toggled again.
        /// </summary>
        ChartSheetKind? SelectedSheet { get; }

        IMobileCommand HideCommand { get; }

        /// <summary>
        /// The symbol trade, price alert, drawing details and coordinates sheets are null when
        /// Create is given no tools services, so a view must allow for them being absent.
        /// </summary>
        IChartSymbolTradeSheetViewModel SymbolTradeSheetViewModel { get; }

        ITradingCentralChartTargetSheetViewModel TradingCentralTargetSheetViewModel { get; }

        IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel> BbspNeutralTargetSheetViewModel { get; }

        IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel> BbspLongShortTargetSheetViewModel { get; }

        IChartPlotTypeSheetViewModel PlotTypeSheetViewModel { get; }

        IChartFramePeriodSheetViewModel FramePeriodSheetViewModel { get; }

        IChartOptionsSheetViewModel OptionsSheetViewModel { get; }

        IChartDrawingsSheetViewModel DrawingsSheetViewModel { get; }

        IChartIndicatorSheetViewModel IndicatorSheetViewModel { get; }

        IChartEditPriceAlertSheetViewModel EditPriceAlertSheetViewModel { get; }

        IChartCreatePriceAlertSheetViewModel CreatePriceAlertSheetViewModel { get; }

        IDrawingDetailsSheetViewModel DrawingDetailsSheetViewModel { get; }

        IDrawingCoordinatesSheetViewModel DrawingCoordinatesSheetViewModel { get; }
    }
}
