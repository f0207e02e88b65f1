/*
 * Labels the account-type filter used when listing strategy providers.
 */
using Common.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.ViewModels.Converters
{
    public sealed class StrategyProviderAccountTypeToStringConverter : EnumToStringConverter<StrategyProviderAccountType>
    {
        public static readonly StrategyProviderAccountTypeToStringConverter Instance = new StrategyProviderAccountTypeToStringConverter();

        protected override string TypedConvert(StrategyProviderAccountType value, object parameter)
        {
            // Live and Demo come from the localized strings while All is literal English and stays
            // the same in every language; other values show their enum name or number.
            return value switch
            {
                StrategyProviderAccountType.All => "All",
                StrategyProviderAccountType.Live => Mobile.LocalizedStrings.MobileStrings.Live,
                StrategyProviderAccountType.Demo => Mobile.LocalizedStrings.MobileStrings.Demo,
                _ => value.ToString()
            };
        }
    }
}
