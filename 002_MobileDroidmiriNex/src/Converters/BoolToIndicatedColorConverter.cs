using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="bool"/> value to indicated color id.
    /// </summary>
    public sealed class BoolToIndicatedColorConverter : ValueConverter<bool, int>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="BoolToIndicatedColorConverter"/>.
        /// </summary>
        public static readonly BoolToIndicatedColorConverter Instance = new BoolToIndicatedColorConverter();

        private BoolToIndicatedColorConverter()
        {
        }

        /// <inheritdoc />
        protected override int TypedConvert(bool value, object parameter)
        {
            // False maps to a raw numeric colour id; true maps to the accent green text colour.
            return value == false
                ? 2131034144
                : Resource.Color.accentGreenText;
        }
    }
}
