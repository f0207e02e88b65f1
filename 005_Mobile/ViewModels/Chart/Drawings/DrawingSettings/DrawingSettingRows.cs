/*
 * The constructor builds each row from the drawing's current values. It then subscribes to the
 * row's PropertyChanged to write the new value back to the drawing. Apply runs a write only for
 * the notification of that row's own value property, so other notifications are ignored. All lists
 * the rows in order: colour, width, dash, then price for horizontal lines. The handlers are never
 * detached and live as long as the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.System;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Dialogs.ColorPicker;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// The setting rows of a drawing: its colour, width, dash and, for a horizontal line, price; a change of a row is
    /// applied to the drawing at once.
    /// </summary>
    public sealed class DrawingSettingRows
    {
        /// <summary>
        /// Fixed palette of preset colours passed to the colour row.
        /// </summary>
        private static readonly Color[] Swatches =
        {
            Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 0, 0, 0), Color.FromArgb(255, 234, 67, 53), Color.FromArgb(255, 251, 188, 5),
            Color.FromArgb(255, 52, 168, 83), Color.FromArgb(255, 66, 133, 244), Color.FromArgb(255, 156, 39, 176), Color.FromArgb(255, 255, 109, 0)
        };

        public DrawingSettingRows(IMainThreadDrawing drawing, IChartColorsViewModel colors, IColorSelectionService colorSelectionService,
                                  ISymbolQuoteSource quoteSource)
        {
            ColorRow = new ColorRowParameterViewModel(MobileStrings.Color, colors, drawing.Color, Swatches, colorSelectionService);
            // The width row is clamped to 1 to 5, so a stored width of 0 shows as 1 and 9 as 5
            // until the user edits it.
            Width = new DrawingNumberParameterViewModel<int>(MobileStrings.DrawingSetting_Width, colors, Math.Max(1, drawing.LineWidth), 1, 5, 1);
            // Any positive dash length shows as dashed.
            Dashed = new SwitchBooleanParameterViewModel(MobileStrings.DrawingSetting_Dashed, colors, drawing.LineDash > 0);
            ColorRow.PropertyChanged += (s, e) => Apply(e, nameof(ColorRowParameterViewModel.Color), () => drawing.Color = ColorRow.Color);
            Width.PropertyChanged += (s, e) => Apply(e, nameof(Width.Value), () => drawing.LineWidth = Width.Value);
            // Toggling writes 4 or 0, so an earlier dash length other than 4 is replaced once the
            // switch is changed.
            Dashed.PropertyChanged += (s, e) => Apply(e, nameof(Dashed.Value), () => drawing.LineDash = Dashed.Value ? 4 : 0);
            var all = new List<object> { ColorRow, Width, Dashed };
            if (drawing is IHorizontalLine horizontalLine)
            {
                // Only horizontal lines get a price row, built from the line's current price and
                // the drawing's symbol quotes.
                var price = PriceParameterViewModel.OfDrawing(MobileStrings.Price, colors, horizontalLine.Price, drawing, quoteSource);
                price.PropertyChanged += (s, e) => Apply(e, nameof(price.Value), () =>
                {
                    horizontalLine.Price = (double)price.Value;
                    // After setting the price, the drawing's points-updated notification is
                    // raised; the other rows don't raise it.
                    drawing.RaisePointsUpdatedFromUIThread();
                });
                all.Add(price);
            }

            All = all;
        }

        public ColorRowParameterViewModel ColorRow { get; }

        public DrawingNumberParameterViewModel<int> Width { get; }

        public SwitchBooleanParameterViewModel Dashed { get; }

        public IReadOnlyList<object> All { get; }

        /// <summary>
        /// Keeps handlers from firing on unrelated property notifications of a row.
        /// </summary>
        private static void Apply(PropertyChangedEventArgs e, string propertyName, Action apply)
        {
            if (e.PropertyName == propertyName)
            {
                apply();
            }
        }
    }
}
