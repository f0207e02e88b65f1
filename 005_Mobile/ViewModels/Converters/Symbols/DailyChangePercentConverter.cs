/*
 * Formats today's percentage change as signed text through a static Convert, which bindings reach
 * via TypedConvert and which the parenthesised converter also calls.
 */
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    /// <summary>
    /// Today's change in percent with its sign, e.g. "+0.25%"; empty while not known.
    /// </summary>
    public sealed class DailyChangePercentConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePercentConverter Instance = new DailyChangePercentConverter();

        public static string Convert(decimal? value)
        {
            // The three-section format signs positives and negatives but leaves zero bare: 0.254
            // gives "+0.25%", -1.5 gives "-1.50%", 0 gives "0.00%".
            return value == null ? string.Empty : value.Value.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture) + "%";
        }

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return Convert(value);
        }
    }
}
