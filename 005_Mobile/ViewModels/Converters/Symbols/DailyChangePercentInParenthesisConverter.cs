using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    /// <summary>
    /// Today's change in percent in parentheses, e.g. "(+0.25%)"; empty while not known.
    /// </summary>
    public sealed class DailyChangePercentInParenthesisConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePercentInParenthesisConverter Instance = new DailyChangePercentInParenthesisConverter();

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return value == null ? string.Empty : $"({DailyChangePercentConverter.Convert(value)})";
        }
    }
}
