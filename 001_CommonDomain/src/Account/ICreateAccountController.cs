/*
 * Reports an account creation attempt through Started, Failed (carrying a CreateAccountError) and
 * Succeeded events, and offers Cancel.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
    public interface ICreateAccountController : IReadyStatusProviderExtended
    {
        event Action Started;
        event Action<CreateAccountError> Failed;
        event Action<AccountCreatedArgs> Succeeded;

        void Cancel();
    }
}
