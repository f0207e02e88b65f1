/*
 * Account-selector entry that wraps a broker trader account as it is and differs from
 * ParentAccountItem only by its type.
 */
using Core.Framework.Extension.Exceptions;
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class BrokerAccountSelectorItem : IAccountSelectorItem
    {
        public BrokerAccountSelectorItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
