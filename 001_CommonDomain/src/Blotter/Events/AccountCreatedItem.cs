/*
 * Immutable blotter entry for a newly created trading account. The constructor passes the base
 * class a fixed item type and stores the login, live flag, deposit currency, leverage and account
 * type, which are then exposed read-only.
 */
using Common.Domain.Account;

namespace Common.Domain.Blotter.Events
{
    public class AccountCreatedItem : BlotterItemBase,
        IAccountCreatedItem
    {
        /// <summary>
        /// This static field shares its name with the enum type. Inside the constructor it is this
        /// field that reaches the base constructor, so every instance reports AccountCreated.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.AccountCreated;

        public AccountCreatedItem(
            long dynamicAndNotUniqueId,
            System.DateTime utcItemTime,
            string analyticItemType,
            long traderLogin,
            bool live,
            string depositCurrency,
            decimal leverage,
            AccountType traderAccountType)
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            TraderLogin = traderLogin;
            Live = live;
            DepositCurrency = depositCurrency;
            Leverage = leverage;
            TraderAccountType = traderAccountType;
        }

        public long TraderLogin { get; }
        public bool Live { get; }
        public string DepositCurrency { get; }

        public decimal Leverage { get; }
        public AccountType TraderAccountType { get; }
    }
}
