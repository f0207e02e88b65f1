/*
 * Result of a server request, holding the typed response on success or the error; callers check
 * Succeed before reading Response.
 */
using Common.Domain.Connection.Promises;

namespace Common.Domain.Connection.Tasks
{
    public class RequestResult<TResponse> : ServerResult
    {
        public RequestResult(TResponse response)
        {
            Response = response;
        }

        public RequestResult(Error error) : base(error)
        {
        }

        public TResponse Response { get; }
    }
}
