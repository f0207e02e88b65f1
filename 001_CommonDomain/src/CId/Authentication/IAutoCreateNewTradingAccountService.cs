/*
 * Creates a trading account as a promise of an AuthenticationActionResult, cancellable with a
 * standard CancellationToken rather than the IPublicCancellationToken used elsewhere.
 * AccountSuccessfullyCreated raises the new account.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Domain.CId.Authentication
{
    public interface IAutoCreateNewTradingAccountService : IReadyStatusProviderExtended
    {
        IPromise<AuthenticationActionResult> CreateAccount(System.Threading.CancellationToken cancellationToken);
        event System.Action<ICIdTraderAccount> AccountSuccessfullyCreated;
    }
}
