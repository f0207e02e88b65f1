/*
 * Sends an email confirmation request, answering with a tuple of a Success flag and an Error
 * Reason; it is cancellable and reports readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account
{
    public interface ISendEmailConfirmationRequestService : IReadyStatusProvider
    {
        Task<(bool Success, Error Reason)> SendEmailConfirmationRequest(IPublicCancellationToken cancellationToken);
    }
}
