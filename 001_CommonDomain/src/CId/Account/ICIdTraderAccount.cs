/*
 * Mutable view of one trading account: ids, broker, currency and digits, leverage, status and
 * access rights, group flags, and a balance that can change. Three update methods change it in
 * place, and Updated tells holders to re-read it rather than replace the instance.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account.InAppRules;
using System;

namespace Common.Domain.CId.Account
{
    public interface ICIdTraderAccount
    {
        long CtidTraderAccountId { get; }
        long TraderLogin { get; }
        string AccountName { get; }
        string PlantId { get; }
        string Environment { get; }
        bool IsLimitedRisk { get; }
        bool IsHidden { get; }
        /// <summary>
        /// Nullable, and UpdateBalance also accepts null, so display and arithmetic code must
        /// handle a missing balance.
        /// </summary>
        decimal? Balance { get; }
        bool IsOnline { get; }
        string BrokerName { get; }
        string BrokerTitle { get; }
        string DepositCurrency { get; }
        int DepositCurrencyDigits { get; }
        int Leverage { get; }
        /// <summary>
        /// The margin level (in percent) at which the account's positions are closed out, its broker's.
        /// </summary>
        decimal MarginStopoutLevel { get; }
        bool IsLive { get; }
        DateTime TraderRegistrationTimestamp { get; }
        AccountType AccountType { get; }
        AccountStatus AccountStatus { get; }
        AccountAccessRights AccountAccessRights { get; }
        bool IsSwapFree { get; }
        /// <summary>
        /// ParentAccountId and TraderId are both nullable, so code reading them must allow for no
        /// value.
        /// </summary>
        long? ParentAccountId { get; }
        long? TraderId { get; }
        bool IsGroupEnabled { get; }
        bool IsFollowingEnabledInGroup { get; }
        bool IsFakeSpreadBetting { get; }
        string SharedWith { get; }

        void UpdateBalance(decimal? balance);

        void UpdateFrom(ICIdTraderAccount other);

        /// <summary>
        /// Takes a non-null balance together with a long balance version, unlike UpdateBalance,
        /// which takes a nullable balance and no version.
        /// </summary>
        void UpdateBalanceIfNeeded(decimal balance, long balanceVersion);


        event Action Updated;
    }
}
