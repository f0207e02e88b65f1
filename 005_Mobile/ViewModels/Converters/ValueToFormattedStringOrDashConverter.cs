using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Like <see cref="StringFormatConverter"/>, with a dash for a missing value.
    /// </summary>
    public sealed class ValueToFormattedStringOrDashConverter : ValueConverter<object, string>
    {
        public static readonly ValueToFormattedStringOrDashConverter Instance = new ValueToFormattedStringOrDashConverter();

        protected override string TypedConvert(object value, object parameter)
        {
            return value == null ? "-" : StringFormatConverter.Instance.Convert(value, parameter);
        }
    }
}
