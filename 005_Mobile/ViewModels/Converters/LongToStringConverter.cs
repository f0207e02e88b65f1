using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A long as text, in the format the binding passes as parameter (plain otherwise).
    /// </summary>
    public sealed class LongToStringConverter : ValueConverter<long, string>
    {
        public static readonly LongToStringConverter Instance = new LongToStringConverter();

        protected override string TypedConvert(long value, object parameter)
        {
            return StringFormatConverter.Instance.Convert(value, parameter);
        }
    }
}
