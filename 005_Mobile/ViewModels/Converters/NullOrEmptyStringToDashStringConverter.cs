/*
 * Shows a dash in place of a missing text, so a blank field still shows a mark; any other text
 * passes through unchanged.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A dash instead of a missing text.
    /// </summary>
    public sealed class NullOrEmptyStringToDashStringConverter : ValueConverter<string, string>
    {
        public static readonly NullOrEmptyStringToDashStringConverter Instance = new NullOrEmptyStringToDashStringConverter();

        protected override string TypedConvert(string value, object parameter)
        {
            // Only null and "" count as missing; a text of spaces is shown as it is.
            return string.IsNullOrEmpty(value) ? "-" : value;
        }
    }
}
