/*
 * Scales a percentage to a 0–255 alpha value.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class PercentToColorAlphaConverter : ValueConverter<int, int>
    {
        public static readonly PercentToColorAlphaConverter Instance = new PercentToColorAlphaConverter();

        private PercentToColorAlphaConverter()
        {
        }

        protected override int TypedConvert(int percent, object parameter)
        {
            // Multiplies first, so 50 gives 12750 / 100 = 127. The input is not clamped, and an
            // overflowing product throws OverflowException.
            return checked(percent * 255) / 100;
        }
    }
}
