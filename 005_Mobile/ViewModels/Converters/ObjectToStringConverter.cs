using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// The value's own text in the current culture; empty for none.
    /// </summary>
    public sealed class ObjectToStringConverter : ValueConverter<object, string>
    {
        public static readonly ObjectToStringConverter Instance = new ObjectToStringConverter();

        protected override string TypedConvert(object value, object parameter)
        {
            return System.Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
        }
    }
}
