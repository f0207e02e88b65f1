/*
 * Combines several request-sending interfaces with extended ready status. It adds a promise-based
 * send that takes an IPublicCancellationToken and yields a result with the response.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdCommunicator : IRequestAsPromiseSender, ICommunicator, IRequestSender, IReadyStatusProviderExtended
    {
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, IPublicCancellationToken cancellationToken);
    }
}
