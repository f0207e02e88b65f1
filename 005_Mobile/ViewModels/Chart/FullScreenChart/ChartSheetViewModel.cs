/*
 * Tracks which sheet of the full-screen chart is open as a nullable kind, where null means none.
 * Sheet view models are supplied once through init properties, and IsOffered maps each kind to its
 * property so that Toggle can select only supplied sheets. SelectedSheet has a private setter, so
 * Toggle, Hide and HideCommand are the only ways to change it.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The sheets under the full-screen chart: at most one is open; opening the open one again, or tapping the overlay,
    /// closes it. Sheets the chart does not offer stay null and are never opened.
    /// </summary>
    public sealed class ChartSheetViewModel : ViewModelBase, IChartSheetViewModel
    {
        /// <summary>
        /// Null while no sheet is open, which is also the starting state.
        /// </summary>
        private ChartSheetKind? _selectedSheet;

        public ChartSheetViewModel(IChartColorsViewModel colorsViewModel)
        {
            MainThreadChartColorsViewModel = colorsViewModel;
            // HideCommand runs the same Hide method that code calls directly.
            HideCommand = new MobileCommand(Hide);
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public ChartSheetKind? SelectedSheet
        {
            get => _selectedSheet;
            private set => SetProperty(ref _selectedSheet, value);
        }

        public IMobileCommand HideCommand { get; }

        /// <summary>
        /// Init-only: each sheet is set in the object initializer and never changes afterwards, so
        /// IsOffered gives the same answer for a kind for the lifetime of this object.
        /// </summary>
        public IChartSymbolTradeSheetViewModel SymbolTradeSheetViewModel { get; init; }

        public ITradingCentralChartTargetSheetViewModel TradingCentralTargetSheetViewModel { get; init; }

        public IBbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel> BbspNeutralTargetSheetViewModel { get; init; }

        public IBbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel> BbspLongShortTargetSheetViewModel { get; init; }

        public IChartPlotTypeSheetViewModel PlotTypeSheetViewModel { get; init; }

        public IChartFramePeriodSheetViewModel FramePeriodSheetViewModel { get; init; }

        public IChartOptionsSheetViewModel OptionsSheetViewModel { get; init; }

        public IChartDrawingsSheetViewModel DrawingsSheetViewModel { get; init; }

        public IChartIndicatorSheetViewModel IndicatorSheetViewModel { get; init; }

        public IChartEditPriceAlertSheetViewModel EditPriceAlertSheetViewModel { get; init; }

        public IChartCreatePriceAlertSheetViewModel CreatePriceAlertSheetViewModel { get; init; }

        public IDrawingDetailsSheetViewModel DrawingDetailsSheetViewModel { get; init; }

        public IDrawingCoordinatesSheetViewModel DrawingCoordinatesSheetViewModel { get; init; }

        /// <summary>
        /// Opens the sheet, or closes it when it is the open one; a sheet the chart does not offer is not opened.
        /// </summary>
        public void Toggle(ChartSheetKind kind)
        {
            // Toggling a kind that is not offered also closes whatever sheet is open. For example,
            // Toggle(Orders) while Options is open leaves no sheet open.
            if (SelectedSheet == kind || !IsOffered(kind))
            {
                Hide();
                return;
            }

            // A new kind replaces the open one directly, so switching sheets needs no separate
            // close.
            SelectedSheet = kind;
        }

        public void Hide()
        {
            SelectedSheet = null;
        }

        private bool IsOffered(ChartSheetKind kind)
        {
            // Kinds with no property here, such as Main, Orders or Settings, fall to the default
            // arm and count as not offered.
            object sheet = kind switch
            {
                ChartSheetKind.Symbol => SymbolTradeSheetViewModel,
                ChartSheetKind.TradingCentral => TradingCentralTargetSheetViewModel,
                ChartSheetKind.BbspNeutral => BbspNeutralTargetSheetViewModel,
                ChartSheetKind.BbspLongShort => BbspLongShortTargetSheetViewModel,
                ChartSheetKind.PlotType => PlotTypeSheetViewModel,
                ChartSheetKind.FramePeriod => FramePeriodSheetViewModel,
                ChartSheetKind.Options => OptionsSheetViewModel,
                ChartSheetKind.Drawings => DrawingsSheetViewModel,
                ChartSheetKind.IndicatorList => IndicatorSheetViewModel,
                ChartSheetKind.EditPriceAlert => EditPriceAlertSheetViewModel,
                ChartSheetKind.CreatePriceAlert => CreatePriceAlertSheetViewModel,
                ChartSheetKind.DrawingDetails => DrawingDetailsSheetViewModel,
                ChartSheetKind.DrawingCoordinates => DrawingCoordinatesSheetViewModel,
                _ => null
            };
            // Only the sheet's presence matters; the object itself is not used here.
            return sheet != null;
        }
    }
}
