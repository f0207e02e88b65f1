/*
 * Tells whether a transaction added money to the account or took it out.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public enum TransactionType
    {
        Deposit,
        Withdrawal
    }
}
