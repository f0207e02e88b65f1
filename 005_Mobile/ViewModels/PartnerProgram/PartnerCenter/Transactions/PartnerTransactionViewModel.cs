/*
 * A settable record of one reward transaction, with a display string for its amount.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.TradeWatch.Transactions;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    /// <summary>
    /// A reward paid to the partner's account, as the server gives it.
    /// </summary>
    public sealed class PartnerTransactionViewModel : ITransactionViewModel
    {
        public long TransactionId { get; set; }

        public DateTime ChangeBalanceDateTime { get; set; }

        public string TransactionType { get; set; }

        public decimal Amount { get; set; }

        public string Currency { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Satisfies the interface's object-typed member with the string property.
        /// </summary>
        object ITransactionViewModel.TransactionType => TransactionType;

        /// <summary>
        /// Two decimals in the current culture plus the currency code: 1234.5 with USD gives
        /// "1,234.50 USD" in an English culture. A null or empty currency leaves only the number.
        /// </summary>
        public string AmountString => Amount.ToString("N2", CultureInfo.CurrentCulture) + (string.IsNullOrEmpty(Currency) ? string.Empty : " " + Currency);
    }
}
