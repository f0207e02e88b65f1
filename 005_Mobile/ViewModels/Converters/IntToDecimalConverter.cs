using System;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// An int as decimal; converting back rounds.
    /// </summary>
    public sealed class IntToDecimalConverter : ValueConverter<int, decimal>
    {
        public static readonly IntToDecimalConverter Instance = new IntToDecimalConverter();

        protected override decimal TypedConvert(int value, object parameter)
        {
            // Widening an int to decimal is exact.
            return value;
        }

        protected override int TypedConvertBack(decimal value, object parameter)
        {
            // Math.Round on decimal rounds halves to even, so 2.5 gives 2 and 3.5 gives 4; a
            // result outside int's range makes the cast throw OverflowException.
            return (int)Math.Round(value);
        }
    }
}
