/*
 * Names a transaction in the user's language as a deposit or a withdrawal; any type other than
 * Deposit is shown as a withdrawal.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class TransactionTypeToStringConverter : ValueConverter<TransactionType, string>
    {
        public static readonly TransactionTypeToStringConverter Instance = new TransactionTypeToStringConverter();

        protected override string TypedConvert(TransactionType value, object parameter)
        {
            return value == TransactionType.Deposit ? MobileStrings.DepositAsNoun : MobileStrings.WithdrawalAsNoun;
        }
    }
}
