using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    /// <summary>
    /// Today's change in pips with its sign, e.g. "-12.5"; empty while not known.
    /// </summary>
    public sealed class DailyChangePipsConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePipsConverter Instance = new DailyChangePipsConverter();

        public static string Convert(decimal? value)
        {
            return value == null ? string.Empty : value.Value.ToString("+0.0;-0.0;0.0", CultureInfo.CurrentCulture);
        }

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return Convert(value);
        }
    }
}
