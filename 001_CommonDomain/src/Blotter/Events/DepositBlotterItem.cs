using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// A deposit in the feed: money paid into a trading account, and the balance after it.
    /// </summary>
    public class DepositBlotterItem : BlotterItemBase, IDepositBlotterItem
    {
        public DepositBlotterItem(ICIdTraderAccount traderAccount, long transactionId, DateTime utcItemTime, decimal amount, string note, decimal balance)
            : base(transactionId, BlotterItemType.Deposit, utcItemTime, "Deposit")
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
