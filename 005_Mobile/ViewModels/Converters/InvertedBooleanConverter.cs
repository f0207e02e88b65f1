/*
 * Negates a boolean binding, such as a flag that should turn a control off while it is set.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Not; also converts back.
    /// </summary>
    public sealed class InvertedBooleanConverter : ValueConverter<bool, bool>
    {
        public static readonly InvertedBooleanConverter Instance = new InvertedBooleanConverter();

        protected override bool TypedConvert(bool value, object parameter)
        {
            return !value;
        }

        protected override bool TypedConvertBack(bool value, object parameter)
        {
            // Negating again restores the source value, so two-way bindings round-trip.
            return !value;
        }
    }
}
