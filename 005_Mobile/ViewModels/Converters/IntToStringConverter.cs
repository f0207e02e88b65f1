using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// An int as text, in the format the binding passes as parameter (plain otherwise).
    /// </summary>
    public sealed class IntToStringConverter : ValueConverter<int, string>
    {
        public static readonly IntToStringConverter Instance = new IntToStringConverter();

        protected override string TypedConvert(int value, object parameter)
        {
            return StringFormatConverter.Instance.Convert(value, parameter);
        }
    }
}
