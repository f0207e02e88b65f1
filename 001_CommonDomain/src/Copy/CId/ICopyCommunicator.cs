using Common.Domain.Connection;

namespace Common.Domain.Copy.CId
{
    /// <summary>
    /// Sends requests to the copy trading service.
    /// </summary>
    public interface ICopyCommunicator : ICommunicator
    {
    }
}
