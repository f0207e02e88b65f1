using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Sends requests to one server once it is ready.
    /// </summary>
    public interface ICommunicator : IRequestSender, IRequestAsTaskSender, IReadyStatusProvider
    {
    }
}
