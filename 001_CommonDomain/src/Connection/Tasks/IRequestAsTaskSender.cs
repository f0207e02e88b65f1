using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Connection.Tasks
{
    public interface IRequestAsTaskSender
    {
        /// <summary>
        /// Completes with the response, or with a failed result when the server answers with an
        /// error; cancelling the token cancels the task.
        /// </summary>
        Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken);
    }
}
