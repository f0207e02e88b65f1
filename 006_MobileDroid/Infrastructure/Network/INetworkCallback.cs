using System;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// The system's network callback; raises Invalidated whenever a network appears, changes or is lost.
    /// </summary>
    public interface INetworkCallback
    {
        event Action Invalidated;
    }
}
