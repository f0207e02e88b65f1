/*
 * Result of asking for the user's linked trader accounts, carrying either the list or an error
 * from ServerResult.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using System.Collections.Generic;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.Linking
{
    /// <summary>
    /// Trader accounts linked to the user; empty on failure.
    /// </summary>
    public class CIdGetLinkedAccountsResult : ServerResult
    {
        public CIdGetLinkedAccountsResult()
        {
        }

        public CIdGetLinkedAccountsResult(Error error) : base(error)
        {
        }

        public CIdGetLinkedAccountsResult(IReadOnlyList<ICIdTraderAccount> accounts)
        {
            Accounts = accounts;
        }

        /// <summary>
        /// Starts as an empty array, so the parameterless and error constructors never leave
        /// Accounts null.
        /// </summary>
        public IReadOnlyList<ICIdTraderAccount> Accounts { get; } = new ICIdTraderAccount[0];
    }
}
