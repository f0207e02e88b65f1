/*
 * Holds one trading account's fields and raises Updated whenever they change through its methods,
 * so views can refresh. Balance changes come either unconditionally through UpdateBalance or
 * through UpdateBalanceIfNeeded, which drops stale versions. UpdateFrom copies a newer description
 * wholesale but leaves the account id and the balance version as they were. Plain property setters
 * raise nothing.
 */
using System;
using Common.Domain.Account;

namespace Common.Domain.CId.Account
{
    /// <summary>
    /// A trading account linked to the signed-in user, as the server describes it.
    /// </summary>
    public sealed class CIdTraderAccount : ICIdTraderAccount
    {
        /// <summary>
        /// Highest balance version taken so far. Starting at long.MinValue lets the first versioned
        /// update through for any number above it.
        /// </summary>
        private long _balanceVersion = long.MinValue;
        /// <summary>
        /// Null until a trader id is set; the getter then falls back to CtidTraderAccountId.
        /// </summary>
        private long? _traderId;

        public long CtidTraderAccountId { get; set; }

        public long TraderLogin { get; set; }

        public string AccountName { get; set; }

        public string PlantId { get; set; }

        public string Environment { get; set; }

        public bool IsLimitedRisk { get; set; }

        public bool IsHidden { get; set; }

        public decimal? Balance { get; set; }

        public bool IsOnline { get; set; }

        public string BrokerName { get; set; }

        public string BrokerTitle { get; set; }

        public string DepositCurrency { get; set; }

        public int DepositCurrencyDigits { get; set; }

        public int Leverage { get; set; }

        public decimal MarginStopoutLevel { get; set; }

        public bool IsLive { get; set; }

        public DateTime TraderRegistrationTimestamp { get; set; }

        public AccountType AccountType { get; set; }

        public AccountStatus AccountStatus { get; set; }

        public AccountAccessRights AccountAccessRights { get; set; }

        public bool IsSwapFree { get; set; }

        public long? ParentAccountId { get; set; }

        /// <summary>The account's own id unless the server tells another.</summary>
        public long? TraderId
        {
            // Setting null brings the fallback back, so the getter never returns null.
            get => _traderId ?? CtidTraderAccountId;
            set => _traderId = value;
        }

        public bool IsGroupEnabled { get; set; }

        /// <summary>
        /// Starts true, so an account counts as following in its group until told otherwise.
        /// </summary>
        public bool IsFollowingEnabledInGroup { get; set; } = true;

        public bool IsFakeSpreadBetting { get; set; }

        public string SharedWith { get; set; }

        public event Action Updated;

        public void UpdateBalance(decimal? balance)
        {
            Balance = balance;
            Updated?.Invoke();
        }

        public void UpdateBalanceIfNeeded(decimal balance, long balanceVersion)
        {
            // The check is strictly greater: versions 5 then 3 leave the balance from 5, and a
            // repeat of 5 is ignored too.
            if (balanceVersion > _balanceVersion)
            {
                _balanceVersion = balanceVersion;
                UpdateBalance(balance);
            }
        }

        /// <summary>
        /// Copies every field except CtidTraderAccountId, so the account keeps its identity.
        /// Balance is set directly, leaving _balanceVersion alone, and Updated fires once at the
        /// end rather than per field.
        /// </summary>
        public void UpdateFrom(ICIdTraderAccount other)
        {
            TraderLogin = other.TraderLogin;
            AccountName = other.AccountName;
            PlantId = other.PlantId;
            Environment = other.Environment;
            IsLimitedRisk = other.IsLimitedRisk;
            IsHidden = other.IsHidden;
            Balance = other.Balance;
            IsOnline = other.IsOnline;
            BrokerName = other.BrokerName;
            BrokerTitle = other.BrokerTitle;
            DepositCurrency = other.DepositCurrency;
            DepositCurrencyDigits = other.DepositCurrencyDigits;
            Leverage = other.Leverage;
            MarginStopoutLevel = other.MarginStopoutLevel;
            IsLive = other.IsLive;
            TraderRegistrationTimestamp = other.TraderRegistrationTimestamp;
            AccountType = other.AccountType;
            AccountStatus = other.AccountStatus;
            AccountAccessRights = other.AccountAccessRights;
            IsSwapFree = other.IsSwapFree;
            ParentAccountId = other.ParentAccountId;
            // Reads the other's getter, so its fallback becomes a stored value here. If the other
            // holds no trader id and has account id 42, this account stores 42 and keeps it even
            // if its own CtidTraderAccountId later changes.
            TraderId = other.TraderId;
            IsGroupEnabled = other.IsGroupEnabled;
            IsFollowingEnabledInGroup = other.IsFollowingEnabledInGroup;
            IsFakeSpreadBetting = other.IsFakeSpreadBetting;
            SharedWith = other.SharedWith;
            Updated?.Invoke();
        }
    }
}
