using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A return on investment given in percent, signed, e.g. "+12.34%"; a dash when unknown.
    /// </summary>
    public sealed class RoiValueInPercentToFormattedStringConverter : ValueConverter<decimal?, string>
    {
        public static readonly RoiValueInPercentToFormattedStringConverter Instance = new RoiValueInPercentToFormattedStringConverter();

        public static string Format(decimal? percent)
        {
            return percent == null ? "-" : percent.Value.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture) + "%";
        }

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return Format(value);
        }
    }
}
