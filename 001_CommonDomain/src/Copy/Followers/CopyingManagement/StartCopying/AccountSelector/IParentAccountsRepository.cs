using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>
    /// The user's accounts that followers can copy into.
    /// </summary>
    public interface IParentAccountsRepository : IReadyStatusProvider
    {
        IReadOnlyList<ICIdTraderAccount> Accounts { get; }

        event Action AccountUpdated;

        /// <summary>
        /// Null when the follower's parent is not among the accounts.
        /// </summary>
        ICIdTraderAccount FindParentAccount(IFollower follower);
    }
}
