/*
 * Formats a present long through StringFormatConverter, so the binding parameter acts as its
 * format; a missing value shows as empty text.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A long as text; empty for none.
    /// </summary>
    public sealed class NullableLongToStringConverter : ValueConverter<long?, string>
    {
        public static readonly NullableLongToStringConverter Instance = new NullableLongToStringConverter();

        protected override string TypedConvert(long? value, object parameter)
        {
            // With no string parameter the number is written plainly in the current culture.
            return value.HasValue ? StringFormatConverter.Instance.Convert(value.Value, parameter) : string.Empty;
        }
    }
}
