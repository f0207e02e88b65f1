using System.Threading.Tasks;

namespace Common.Domain.Connection.Tasks
{
    /// <summary>
    /// A request sent to the server and its pending response.
    /// </summary>
    public interface IServerRequest
    {
        object Request { get; }

        Task<RequestResult<object>> Response { get; }

        void Cancel();
    }
}
