/*
 * Holds one account transaction for display: its date, its kind, an unsigned amount, an optional
 * note, and a signed amount text that is formed once at construction.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    /// <summary>
    /// A deposit to or withdrawal from the account.
    /// </summary>
    public sealed class TransactionViewModel
    {
        public TransactionViewModel(DateTime time, TransactionType type, decimal amount, string externalNote)
        {
            Date = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<DateTime>(time);
            Type = type;
            Amount = Math.Abs(amount);
            ExternalNote = externalNote;
            // The sign comes from the type, not from the input. A deposit of -5 and a deposit of 5
            // both show "+5.00", a withdrawal of 1234.5 shows "-1,234.50" in an English culture,
            // and zero shows "0.00".
            AmountText = (type == TransactionType.Deposit ? Amount : -Amount).ToString("+#,0.00;-#,0.00;0.00", CultureInfo.CurrentCulture);
        }

        public IValueViewModel<DateTime> Date { get; }

        public TransactionType Type { get; }

        public decimal Amount { get; }

        public string ExternalNote { get; }

        public string AmountText { get; }
    }
}
