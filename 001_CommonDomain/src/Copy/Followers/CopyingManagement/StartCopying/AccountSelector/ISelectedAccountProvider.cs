using System;
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface ISelectedAccountProvider
    {
        /// <summary>
        /// Null while no account is selected.
        /// </summary>
        ICIdTraderAccount SelectedAccount { get; }

        event Action SelectedAccountChanged;
    }
}
