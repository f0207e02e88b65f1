/*
 * Exposes a parameterless AccountSwitched event, so listeners get no details about either account.
 */
using System;

namespace Common.Domain.Account
{
    public interface ITradingAccountSwitchedEventSource
    {
        event Action AccountSwitched;
    }
}
