using System;
using Common.Domain.Network;
using Core.Container.Attributes;
using Mobile.Infrastructure.Network;
using Xamarin.Essentials;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// Whether the device has network access, read again each time the connectivity may have changed; raises
    /// NetworkStateChanged only when the state differs from the one before.
    /// </summary>
    [Export(typeof(INetworkStateProvider))]
    public class NetworkStateProvider : INetworkStateProvider
    {
        public NetworkStateProvider(IConnectivityInvalidatedEventSource connectivity)
        {
            NetworkState = Read();
            connectivity.Invalidated += OnInvalidated;
        }

        public event Action NetworkStateChanged;

        public NetworkState NetworkState { get; private set; }

        private static NetworkState Read()
        {
            switch (Connectivity.NetworkAccess)
            {
                case NetworkAccess.Unknown:
                    return NetworkState.Unknown;
                case NetworkAccess.None:
                    return NetworkState.Disconnected;
                default:
                    return NetworkState.Connected;
            }
        }

        private void OnInvalidated()
        {
            NetworkState state = Read();
            if (state == NetworkState)
            {
                return;
            }

            NetworkState = state;
            NetworkStateChanged?.Invoke();
        }
    }
}
