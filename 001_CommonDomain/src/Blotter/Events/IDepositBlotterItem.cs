/*
 * Blotter entry for a deposit to an account: transaction id, amount, note and balance. Its members
 * match the withdrawal entry.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public interface IDepositBlotterItem : IBlotterItem
    {
        ICIdTraderAccount TraderAccount { get; }
        long TransactionId { get; }
        decimal Amount { get; }
        string Note { get; }
        decimal Balance { get; }
    }
}
