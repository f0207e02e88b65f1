/*
 * Labels the return filter of strategies, from any through positive to thresholds of 10, 50 and
 * 100 percent.
 */
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.ViewModels.Converters
{
    public sealed class StrategyRoiToStringConverter : EnumToStringConverter<StrategyRoi>
    {
        public static readonly StrategyRoiToStringConverter Instance = new StrategyRoiToStringConverter();

        protected override string TypedConvert(StrategyRoi value, object parameter)
        {
            // Labels are literal English; an unlisted value shows through Enum.ToString as its
            // name or number.
            return value switch
            {
                StrategyRoi.Any => "Any",
                StrategyRoi.Positive => "Positive",
                StrategyRoi.MoreThan10Percent => "More than 10%",
                StrategyRoi.MoreThan50Percent => "More than 50%",
                StrategyRoi.MoreThan100Percent => "More than 100%",
                _ => value.ToString()
            };
        }
    }
}
