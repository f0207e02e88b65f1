/*
 * Account-selector entry marking a trader account as a parent account; the account is set once and
 * never changes.
 */
using Core.Framework.Extension.Exceptions;
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class ParentAccountItem : IAccountSelectorItem
    {
        public ParentAccountItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
