/*
 * Answers whether a given connection error is the broker-not-found case.
 */
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdOAuthErrorChecker
    {
        bool IsBrokerNotFound(Error error);
    }
}
