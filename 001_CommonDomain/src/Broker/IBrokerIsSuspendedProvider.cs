/*
 * Checks a broker's suspension by simplified name, and Changed prompts callers to recheck.
 */
using System;

namespace Common.Domain.Broker
{
    public interface IBrokerIsSuspendedProvider
    {
        bool IsSuspended(string immutableSimplifiedBrokerName);

        event Action Changed;
    }
}
