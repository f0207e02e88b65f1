/*
 * Names a bonus transaction in the interface language; it has only two outcomes.
 */
using Common.Domain.Bonuses;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class BonusTypeToStringConverter : ValueConverter<BonusType, string>
    {
        public static readonly BonusTypeToStringConverter Instance = new BonusTypeToStringConverter();

        protected override string TypedConvert(BonusType value, object parameter)
        {
            // Every value other than Deposit reads as a withdrawal.
            return value == BonusType.Deposit ? MobileStrings.DepositAsNoun : MobileStrings.WithdrawalAsNoun;
        }
    }
}
