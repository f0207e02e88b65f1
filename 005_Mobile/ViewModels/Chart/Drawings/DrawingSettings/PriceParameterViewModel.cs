/*
 * Holds a drawing's price as a decimal setting, along with the increment and the number of
 * decimals an editor should use. OfDrawing derives both from the digit count of the symbol's
 * quotes.
 */
using System;
using Common.Domain.Drawings;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>A drawing's anchor price, stepped by the symbol's tick size.</summary>
    public sealed class PriceParameterViewModel : DrawingParameterViewModel, IViewModelWithValidation
    {
        private decimal _value;

        public PriceParameterViewModel(string name, IChartColorsViewModel colors, decimal value, decimal stepSize, int maxDigitsAfterDot)
            : base(name, colors)
        {
            _value = value;
            StepSize = stepSize;
            MaxDigitsAfterDot = maxDigitsAfterDot;
        }

        /// <summary>A price of the drawing, in the digits of its symbol (five until the symbol's quotes arrive).</summary>
        public static PriceParameterViewModel OfDrawing(string name, IChartColorsViewModel colors, double? price, IMainThreadDrawing drawing,
                                                        ISymbolQuoteSource quoteSource)
        {
            // The bid quote's digit count sets the precision. The ask quote is discarded, and 5 is
            // used until TryGetQuotes succeeds for the drawing's symbol.
            int digits = quoteSource.TryGetQuotes(drawing.SymbolName, out Quote bid, out _) ? bid.DigitsInfo.Digits : 5;
            // The step is one unit in the last digit: 5 digits gives 1/100000 = 0.00001, and 2
            // digits gives 0.01. A null price starts at 0.
            return new PriceParameterViewModel(name, colors, (decimal)(price ?? 0), 1m / (decimal)Math.Pow(10, digits), digits);
        }

        public decimal StepSize { get; }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public int MaxDigitsAfterDot { get; }

        public decimal Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
