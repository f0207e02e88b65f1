/*
 * Turns one bonus transaction into a list row. The date, type and note are copied as they are, and
 * the amount is re-signed by type and formatted once, when the row is built.
 */
using System;
using System.Globalization;
using Common.Domain.Bonuses;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// One bonus transaction of the list.
    /// </summary>
    public sealed class BonusViewModel
    {
        public BonusViewModel(IBonusTransaction transaction)
        {
            Date = transaction.DateTime;
            Type = transaction.BonusType;
            ExternalNote = transaction.Note;
            // Deposits always show as positive and every other type as negative, whatever sign is
            // stored. A withdrawal of 25 shows "-25.00", and zero shows "0.00" with no sign.
            AmountText = (transaction.BonusType == BonusType.Deposit ? Math.Abs(transaction.Value) : -Math.Abs(transaction.Value))
                .ToString("+#,0.00;-#,0.00;0.00", CultureInfo.CurrentCulture);
        }

        public DateTime? Date { get; }

        public BonusType Type { get; }

        public string ExternalNote { get; }

        public string AmountText { get; }
    }
}
