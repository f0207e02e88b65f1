/*
 * Blotter entry for a withdrawal from an account: transaction id, amount, note and balance. Its
 * members match the deposit entry.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public interface IWithdrawalBlotterItem : IBlotterItem
    {
        ICIdTraderAccount TraderAccount { get; }
        long TransactionId { get; }
        decimal Amount { get; }
        string Note { get; }
        decimal Balance { get; }
    }
}
