/*
 * Wraps one CId trader account for the account picker. Every display string is derived again on
 * each read from the wrapped account.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// A trading account in the account picker.
    /// </summary>
    public sealed class LinkedAccountViewModel : ILinkedAccountViewModel
    {
        public LinkedAccountViewModel(CIdTraderAccount account, IBrokerLogoViewModel brokerLogoViewModel)
        {
            Account = account;
            BrokerLogoViewModel = brokerLogoViewModel;
        }

        public CIdTraderAccount Account { get; }

        /// <summary>
        /// Falls back to the login number when no name is set. For example, an unnamed account with
        /// login 12345 shows "12345".
        /// </summary>
        public string Title => string.IsNullOrEmpty(Account.AccountName) ? Account.TraderLogin.ToString() : Account.AccountName;

        public string TitleWithBrokerName => string.IsNullOrEmpty(Account.BrokerTitle) ? Title : $"{Title} · {Account.BrokerTitle}";

        public string ShortDetailsText => $"{(IsLive ? "Live" : "Demo")} · {Account.Balance:N2} {Account.DepositCurrency} · 1:{Account.Leverage}"
            + $" · {(Account.AccountType == AccountType.Netted ? "Netting" : "Hedging")}";

        public bool IsLive => Account.IsLive;

        public bool IsSwapFree => Account.IsSwapFree;

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }

        /// <summary>
        /// Equality needs both the same account id and the same title, so a renamed account no
        /// longer equals its old entry. The hash uses only the id, which equal entries always
        /// share.
        /// </summary>
        public override bool Equals(object obj) => obj is LinkedAccountViewModel other && other.Account.CtidTraderAccountId == Account.CtidTraderAccountId && other.Title == Title;

        public override int GetHashCode() => Account.CtidTraderAccountId.GetHashCode();
    }
}
