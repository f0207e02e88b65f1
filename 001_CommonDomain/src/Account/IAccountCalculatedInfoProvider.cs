/*
 * Exposes calculated account figures such as equity, margin, profit, bonus and withdrawable cash,
 * with one parameterless Updated event for changes.
 */
using System;

namespace Common.Domain.Account
{
    public interface IAccountCalculatedInfoProvider
    {
        decimal Equity { get; }

        decimal MarginUsed { get; }

        decimal FreeMargin { get; }
        
        decimal ActiveBonus{ get; }

        /// <summary>
        /// Nullable while every other figure is not, so callers must handle a missing level.
        /// </summary>
        decimal? MarginLevel { get; }

        decimal NetProfit { get; }
        decimal GrossProfit { get; }

        decimal CashEquity { get; }
        decimal AvailableForWithdrawal { get; }
        
        event Action Updated;
    }
}
