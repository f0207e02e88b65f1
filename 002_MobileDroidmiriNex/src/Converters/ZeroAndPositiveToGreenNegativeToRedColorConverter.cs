using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="decimal"/> value to indicated color id.
    /// </summary>
    public sealed class ZeroAndPositiveToGreenNegativeToRedColorConverter : ValueConverter<decimal, int>
    {
        /// <summary>
        /// Public static readonly instance of <see cref="ZeroAndPositiveToGreenNegativeToRedColorConverter"/>.
        /// </summary>
        public static readonly ZeroAndPositiveToGreenNegativeToRedColorConverter Instance = new ZeroAndPositiveToGreenNegativeToRedColorConverter();

        private ZeroAndPositiveToGreenNegativeToRedColorConverter()
        {
        }

        /// <inheritdoc />
        protected override int TypedConvert(decimal value, object __)
        {
            // Zero counts as positive and gets the green text colour.
            return value >= 0
                ? Resource.Color.accentGreenText
                : Resource.Color.accentRedText;
        }
    }
}
