using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// Waits for the device to have a network connection.
    /// </summary>
    public interface INetworkStateBecomesConnectedProvider
    {
        /// <summary>Completes once the device is connected (at once if it is now).</summary>
        Task BecomesConnected { get; }
    }
}
