/*
 * Builds the three buttons of the drawing details sheet from one set of setting rows: colour with
 * the colour row, line style with the dashed row, and thickness with the width row. Each button's
 * icon comes from a function that reads the drawing when it is called, so the icon reflects the
 * drawing's state at that moment. EditDrawingCommand is passed in and exposed unchanged.
 */
using System.Collections.Generic;
using Common.Domain.Drawings;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Dialogs.ColorPicker;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The details sheet of the drawing worked on: its colour, line style and thickness, each opening its setting row;
    /// Advanced opens the list of the drawings with all their settings.
    /// </summary>
    public sealed class DrawingDetailsSheetViewModel : DrawingSheetViewModelBase, IDrawingDetailsSheetViewModel
    {
        private readonly IColorSelectionService _colorSelectionService;
        private readonly ISymbolQuoteSource _quoteSource;

        public DrawingDetailsSheetViewModel(IChartColorsViewModel colorsViewModel, IColorSelectionService colorSelectionService, ISymbolQuoteSource quoteSource,
                                            IMobileCommand editDrawingCommand)
            : base(colorsViewModel)
        {
            _colorSelectionService = colorSelectionService;
            _quoteSource = quoteSource;
            EditDrawingCommand = editDrawingCommand;
        }

        public IMobileCommand EditDrawingCommand { get; }

        protected override IEnumerable<DrawingSheetParameterViewModel> CreateParameters(IMainThreadDrawing drawing)
        {
            var rows = new DrawingSettingRows(drawing, MainThreadChartColorsViewModel, _colorSelectionService, _quoteSource);
            // The rows object is built once per drawing, when the base class enumerates this
            // iterator into an array; all three buttons share it.
            yield return new DrawingSheetColorParameterViewModel(MainThreadChartColorsViewModel, () => drawing.Color, () => LineStyle(drawing),
                new object[] { rows.ColorRow }, Tap);
            yield return new DrawingSheetParameterViewModel(MainThreadChartColorsViewModel, () => LineStyle(drawing), new object[] { rows.Dashed }, Tap);
            // For example, a width of 1 gives the thin icon, 2 the normal icon and 4 the thick
            // icon.
            yield return new DrawingSheetParameterViewModel(MainThreadChartColorsViewModel, () => drawing.LineWidth switch
            {
                <= 1 => SheetDrawingParameterIcon.LineThicknessIconThin,
                2 => SheetDrawingParameterIcon.LineThicknessIconNormal,
                _ => SheetDrawingParameterIcon.LineThicknessIconThick
            }, new object[] { rows.Width }, Tap);
        }

        private static SheetDrawingParameterIcon LineStyle(IMainThreadDrawing drawing)
        {
            // Any positive dash length counts as dashed; zero or below shows solid.
            return drawing.LineDash > 0 ? SheetDrawingParameterIcon.LineStyleIconDash : SheetDrawingParameterIcon.LineStyleIconSolid;
        }
    }
}
