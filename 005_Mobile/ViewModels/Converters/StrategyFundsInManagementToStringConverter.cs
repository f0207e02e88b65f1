/*
 * Labels the funds-in-management filter options; the thresholds are written with commas in fixed
 * English text whatever the user's culture.
 */
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.ViewModels.Converters
{
    public sealed class StrategyFundsInManagementToStringConverter : EnumToStringConverter<StrategyFundsInManagement>
    {
        public static readonly StrategyFundsInManagementToStringConverter Instance = new StrategyFundsInManagementToStringConverter();

        protected override string TypedConvert(StrategyFundsInManagement value, object parameter)
        {
            // Any other value, including one cast from an unnamed number, is shown through
            // Enum.ToString as its name or number.
            return value switch
            {
                StrategyFundsInManagement.Any => "Any",
                StrategyFundsInManagement.MoreThan1000 => "More than 1,000",
                StrategyFundsInManagement.MoreThan10000 => "More than 10,000",
                StrategyFundsInManagement.MoreThan100000 => "More than 100,000",
                _ => value.ToString()
            };
        }
    }
}
