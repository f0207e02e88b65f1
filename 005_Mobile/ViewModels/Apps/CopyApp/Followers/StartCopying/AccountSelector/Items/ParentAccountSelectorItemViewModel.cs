/*
 * An account item in the account picker. Its title is the trader login, and its details read as
 * "currency, 1:leverage", so a leverage of 100 ends in "1:100".
 */
using Common.Domain.CId.Account;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    public sealed class ParentAccountSelectorItemViewModel : ViewModelBase, IParentAccountSelectorItemViewModel
    {
        public ParentAccountSelectorItemViewModel(ICIdTraderAccount account)
        {
            Account = account;
            Title = account.TraderLogin.ToString();
            Details = $"{account.DepositCurrency}, 1:{account.Leverage}";
        }

        public ICIdTraderAccount Account { get; }

        public string Title { get; }

        public string Details { get; }

        public bool IsLive => Account.IsLive;
    }
}
