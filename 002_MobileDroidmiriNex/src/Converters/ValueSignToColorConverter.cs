/*
 * Colours a nullable decimal by its sign: positive and negative values use the shared sign ids,
 * and zero or null use a default id.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ValueSignToColorConverter: ValueConverter<decimal?, int>
    {
        public static readonly ValueSignToColorConverter Instance = new ValueSignToColorConverter ();

        private ValueSignToColorConverter()
        {
        }

        protected override int TypedConvert(decimal? value, object parameter)
        {
            var defaultColor = 2131034135;
            // A non-null parameter replaces the default and must be a boxed int, or the unboxing
            // cast throws InvalidCastException.
            if (parameter != null)
            {
                defaultColor = (int) parameter;
            }
            
            // Lifted comparisons against null are false, so a null value takes the default, as
            // does 0. For example, -0.5 with parameter 7 gives the negative id.
            return value > 0
                ? 2131034431
                : value < 0
                    ? 2131034425
                    : defaultColor;
        }
    }
}
