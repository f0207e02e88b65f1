using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A nullable decimal as text like <see cref="DecimalToStringConverter"/>; no value gives empty text.
    /// </summary>
    public sealed class NullableDecimalToStringConverter : ValueConverter<decimal?, string>
    {
        public static readonly NullableDecimalToStringConverter Instance = new NullableDecimalToStringConverter();

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return value.HasValue ? DecimalToStringConverter.Instance.Convert(value.Value, parameter) : string.Empty;
        }
    }
}
