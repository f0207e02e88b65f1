/*
 * Builds the coordinate buttons for a drawing. A horizontal line gets one button with a price row,
 * a vertical line gets one button with a time row, and any other drawing gets one button per point
 * from DrawingPoints, each with a price row and a time row. Every row writes its edited value back
 * into the drawing and tells the chart that the points changed. The first button is selected as
 * the list is built; with no points, nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Symbols.Quotes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// The coordinates sheet of the drawing worked on: a button for each of its points (the first one selected), whose
    /// rows set the point's price and time; a horizontal line has only a price, a vertical line only a time.
    /// </summary>
    public sealed class DrawingCoordinatesSheetViewModel : DrawingSheetViewModelBase, IDrawingCoordinatesSheetViewModel
    {
        private readonly ISymbolQuoteSource _quoteSource;

        public DrawingCoordinatesSheetViewModel(IChartColorsViewModel colorsViewModel, ISymbolQuoteSource quoteSource) : base(colorsViewModel)
        {
            _quoteSource = quoteSource;
        }

        protected override IEnumerable<DrawingSheetParameterViewModel> CreateParameters(IMainThreadDrawing drawing)
        {
            var parameters = new List<DrawingSheetParameterViewModel>();
            // Cases are tried in order, so a drawing that matches the horizontal line case never
            // reaches the vertical line case or the per-point default.
            switch (drawing)
            {
                case IHorizontalLine line:
                    parameters.Add(Point(PriceRow(line.Price, price => line.Price = price, drawing)));
                    break;
                case IVerticalLine line:
                    parameters.Add(Point(TimeRow(line.DateTime, time => line.DateTime = time, drawing)));
                    break;
                default:
                    foreach (IPoint point in DrawingPoints.GetPoints(drawing))
                    {
                        // Each loop pass has its own point variable, so every row's lambda writes
                        // into the point it was built for.
                        parameters.Add(Point(PriceRow(point.Price, price => point.Price = price, drawing),
                                                      TimeRow(point.DateTime, time => point.DateTime = time, drawing)));
                    }

                    break;
            }

            // Runs while the base class builds the list, after it has cleared the selection, so
            // this choice survives.
            SelectedParameter = parameters.Count > 0 ? parameters[0] : null;
            return parameters;
        }

        private DrawingSheetParameterViewModel Point(params object[] rows)
        {
            // Every coordinate button shows the solid line style icon, whatever style the drawing
            // itself has.
            return new DrawingSheetParameterViewModel(MainThreadChartColorsViewModel, () => SheetDrawingParameterIcon.LineStyleIconSolid, rows, Tap);
        }

        private PriceParameterViewModel PriceRow(double? price, Action<double> apply, IMainThreadDrawing drawing)
        {
            var row = PriceParameterViewModel.OfDrawing(MobileStrings.Price, MainThreadChartColorsViewModel, price, drawing, _quoteSource);
            row.PropertyChanged += (s, e) => Apply(e, nameof(row.Value), () => apply((double)row.Value), drawing);
            return row;
        }

        private DateTimeParameterViewModel TimeRow(DateTime? time, Action<DateTime?> apply, IMainThreadDrawing drawing)
        {
            // A missing time shows the current UTC time in the row; the drawing itself changes
            // only once the row's Value changes.
            var row = new DateTimeParameterViewModel(MobileStrings.Time, MainThreadChartColorsViewModel, time ?? DateTime.UtcNow);
            row.PropertyChanged += (s, e) => Apply(e, nameof(row.Value), () => apply(row.Value), drawing);
            return row;
        }

        /// <summary>The point moved, the chart draws the drawing anew.</summary>
        private static void Apply(PropertyChangedEventArgs e, string propertyName, Action apply, IMainThreadDrawing drawing)
        {
            // Other property changes of a row are ignored; only its Value is written back and
            // redrawn.
            if (e.PropertyName == propertyName)
            {
                apply();
                drawing.RaisePointsUpdatedFromUIThread();
            }
        }
    }
}
