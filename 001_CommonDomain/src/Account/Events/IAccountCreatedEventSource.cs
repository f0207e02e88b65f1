/*
 * Pairs an AccountCreated event with a Raise method that takes the same argument type, so account
 * creators and listeners can share one source object.
 */
using System;

namespace Common.Domain.Account.Events
{
    public interface IAccountCreatedEventSource
    {
        event Action<AccountCreatedEventArgs> AccountCreated;
        void Raise(AccountCreatedEventArgs args);
    }
}
