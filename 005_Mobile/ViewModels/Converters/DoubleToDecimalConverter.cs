/*
 * Passes numbers between a double-based control and decimal values in both directions.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class DoubleToDecimalConverter : ValueConverter<double, decimal>
    {
        public static readonly DoubleToDecimalConverter Instance = new DoubleToDecimalConverter();

        protected override decimal TypedConvert(double value, object parameter)
        {
            // Casting NaN, infinity or a double outside decimal's range throws OverflowException.
            return (decimal)value;
        }

        protected override double TypedConvertBack(decimal value, object parameter)
        {
            // Decimal to double can lose digits beyond double's precision.
            return (double)value;
        }
    }
}
