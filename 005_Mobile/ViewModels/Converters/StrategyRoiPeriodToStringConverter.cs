/*
 * Labels the periods over which a strategy's return is shown, from all time down to one month, in
 * fixed English text.
 */
using Common.Domain.Copy.Roi;

namespace Mobile.ViewModels.Converters
{
    public sealed class StrategyRoiPeriodToStringConverter : EnumToStringConverter<StrategyRoiPeriod>
    {
        public static readonly StrategyRoiPeriodToStringConverter Instance = new StrategyRoiPeriodToStringConverter();

        protected override string TypedConvert(StrategyRoiPeriod value, object parameter)
        {
            // A period not listed here falls back to its enum name, or to its number when it has
            // no name.
            return value switch
            {
                StrategyRoiPeriod.AllTime => "All time",
                StrategyRoiPeriod.OneMonth => "1 month",
                StrategyRoiPeriod.ThreeMonths => "3 months",
                StrategyRoiPeriod.SixMonths => "6 months",
                StrategyRoiPeriod.OneYear => "1 year",
                _ => value.ToString()
            };
        }
    }
}
