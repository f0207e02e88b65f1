/*
 * Network state, Unknown until a connection result is known.
 */
namespace Common.Domain.Network
{
    public enum NetworkState
    {
        Unknown,
        Connected,
        Disconnected
    }
}
