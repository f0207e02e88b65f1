/*
 * Picks one of two integers carried in the binding parameter, according to a bool value.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class BoolToResourceConverter : ValueConverter<bool, int>
    {
        public static readonly BoolToResourceConverter Instance = new BoolToResourceConverter();

        private BoolToResourceConverter()
        {
        }

        protected override int TypedConvert(bool value, object parameter)
        {
            // The parameter must be a BoolToIntConverterValues; a null parameter and a parameter
            // of another type both end in ArgumentNullException.
            var resources = parameter as BoolToIntConverterValues;
            if (resources == null)
            {
                throw new ArgumentNullException(nameof(resources));
            }

            // False selects FalseValue and true selects TrueValue.
            return value == false
                ? resources.FalseValue
                : resources.TrueValue;
        }
    }
}
