/*
 * Gives the follower-count filter options their display labels, written as fixed English text.
 */
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.ViewModels.Converters
{
    public sealed class StrategyFollowersAmountToStringConverter : EnumToStringConverter<StrategyFollowersAmount>
    {
        public static readonly StrategyFollowersAmountToStringConverter Instance = new StrategyFollowersAmountToStringConverter();

        protected override string TypedConvert(StrategyFollowersAmount value, object parameter)
        {
            // A member not listed falls back to its enum name, and a number with no member to the
            // number itself, so a new option still shows something.
            return value switch
            {
                StrategyFollowersAmount.Any => "Any",
                StrategyFollowersAmount.MoreThan10 => "More than 10",
                StrategyFollowersAmount.MoreThan50 => "More than 50",
                StrategyFollowersAmount.MoreThan100 => "More than 100",
                _ => value.ToString()
            };
        }
    }
}
