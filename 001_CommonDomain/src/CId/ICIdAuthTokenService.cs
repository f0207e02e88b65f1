/*
 * Requests an auth token for one account by its ctid trader account id, as a cancellable promise.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using System.Threading;

namespace Common.Domain.CId
{
    public interface ICIdAuthTokenService
    {
        IPromise<CIdAuthTokenResult> RequestAuthToken(long ctidTraderAccountId, CancellationToken cancellationToken);
    }
}
