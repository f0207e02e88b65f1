/*
 * Read-only contract for one balance-change row: its id, time, type, formatted amount and note.
 */
using System;

namespace Mobile.ViewModels.TradeWatch.Transactions
{
    public interface ITransactionViewModel
    {
        long TransactionId { get; }

        DateTime ChangeBalanceDateTime { get; }

        object TransactionType { get; }

        string AmountString { get; }

        string Note { get; }
    }
}
