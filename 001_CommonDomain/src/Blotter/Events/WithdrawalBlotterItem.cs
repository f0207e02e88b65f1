using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// A withdrawal in the feed: money taken out of a trading account, and the balance after it.
    /// </summary>
    public class WithdrawalBlotterItem : BlotterItemBase, IWithdrawalBlotterItem
    {
        public WithdrawalBlotterItem(ICIdTraderAccount traderAccount, long transactionId, DateTime utcItemTime, decimal amount, string note, decimal balance)
            : base(transactionId, BlotterItemType.Withdrawal, utcItemTime, "Withdrawal")
        {
            TraderAccount = traderAccount;
            TransactionId = transactionId;
            Amount = amount;
            Note = note;
            Balance = balance;
        }

        public ICIdTraderAccount TraderAccount { get; }

        public long TransactionId { get; }

        public decimal Amount { get; }

        public string Note { get; }

        public decimal Balance { get; }
    }
}
