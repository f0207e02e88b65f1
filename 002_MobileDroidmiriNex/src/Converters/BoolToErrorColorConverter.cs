using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="bool"/> value to error color id.
    /// </summary>
    public sealed class BoolToErrorColorConverter : ValueConverter<bool, int>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="BoolToErrorColorConverter"/>.
        /// </summary>
        public static readonly BoolToErrorColorConverter Instance = new BoolToErrorColorConverter();

        private BoolToErrorColorConverter()
        {
        }

        /// <inheritdoc />
        protected override int TypedConvert(bool value, object parameter)
        {
            // True maps to a raw numeric colour id; false maps to the medium light text colour.
            return value == false
                ? Resource.Color.textColorMediumLight
                : 2131034186;
        }
    }
}
