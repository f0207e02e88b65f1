/*
 * Widens an optional int to decimal for an editor and rounds an edited decimal back to the nearest
 * int; null stays null both ways.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// An optional int as decimal; converting back rounds.
    /// </summary>
    public sealed class NullableIntToDecimalConverter : ValueConverter<int?, decimal?>
    {
        public static readonly NullableIntToDecimalConverter Instance = new NullableIntToDecimalConverter();

        protected override decimal? TypedConvert(int? value, object parameter)
        {
            return value;
        }

        protected override int? TypedConvertBack(decimal? value, object parameter)
        {
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4; a value outside
            // the int range makes the cast throw OverflowException.
            return value.HasValue ? (int)Math.Round(value.Value) : (int?)null;
        }
    }
}
