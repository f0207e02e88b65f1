/*
 * An account selector entry, exposing its trader account.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface IAccountSelectorItem
    {
        ICIdTraderAccount Account { get; }
    }
}
