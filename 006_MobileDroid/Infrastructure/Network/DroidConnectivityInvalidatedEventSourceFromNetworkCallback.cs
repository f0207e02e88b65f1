using System;
using Mobile.Infrastructure.Network;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// Passes on the network callback's changes (Android 6 and later).
    /// </summary>
    public class DroidConnectivityInvalidatedEventSourceFromNetworkCallback : IConnectivityInvalidatedEventSource
    {
        public DroidConnectivityInvalidatedEventSourceFromNetworkCallback(INetworkCallback networkCallback)
        {
            networkCallback.Invalidated += () => Invalidated?.Invoke();
        }

        public event Action Invalidated;
    }
}
