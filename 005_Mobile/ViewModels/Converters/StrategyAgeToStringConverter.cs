/*
 * Gives the strategy-age filter options their display labels; a value not listed falls back to its
 * enum name, or to its number when it has no name.
 */
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.ViewModels.Converters
{
    public sealed class StrategyAgeToStringConverter : EnumToStringConverter<StrategyAge>
    {
        public static readonly StrategyAgeToStringConverter Instance = new StrategyAgeToStringConverter();

        protected override string TypedConvert(StrategyAge value, object parameter)
        {
            // Labels are fixed English text, not taken from the localized strings; a new
            // StrategyAge member shows its bare name until it is added here.
            return value switch
            {
                StrategyAge.Any => "Any",
                StrategyAge.MoreThanMonth => "More than 1 month",
                StrategyAge.MoreThanThreeMonths => "More than 3 months",
                StrategyAge.MoreThanSixMonths => "More than 6 months",
                StrategyAge.MoreThanYear => "More than 1 year",
                _ => value.ToString()
            };
        }
    }
}
