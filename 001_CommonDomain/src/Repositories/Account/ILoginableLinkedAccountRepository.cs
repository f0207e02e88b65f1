using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;

namespace Common.Domain.Repositories.Account
{
    /// <summary>
    /// Linked trader accounts the user can sign in to.
    /// </summary>
    public interface ILoginableLinkedAccountRepository : IReadyStatusProviderExtended
    {
        IReadOnlyCollection<ICIdTraderAccount> Accounts { get; }
    }
}
