/*
 * Sends a request object and returns a promise of its response or error.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Connection
{
    public interface IRequestAsPromiseSender
    {
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request);
    }
}
