// Stand-in for android.net.ConnectivityManager: the device has one validated Wi-Fi network, which the device can lose and regain; callbacks hear about it on the main looper.
using System.Collections.Generic;
using Android.OS;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        private readonly List<NetworkCallback> _callbacks = new List<NetworkCallback>();
        private readonly Network _network = new Network(100);
        private readonly NetworkCapabilities _capabilities = new NetworkCapabilities(
            new[] { NetCapability.Internet, NetCapability.Validated, NetCapability.NotMetered, NetCapability.NotRestricted, NetCapability.Trusted, NetCapability.NotVpn, NetCapability.NotRoaming },
            new[] { TransportType.Wifi });

        private readonly LinkProperties _linkProperties = new LinkProperties("wlan0");
        private bool _connected = true;

        public Network[] GetAllNetworks() => _connected ? new[] { _network } : new Network[0];

        public NetworkCapabilities GetNetworkCapabilities(Network network) => network == _network ? _capabilities : null;

        public LinkProperties GetLinkProperties(Network network) => network == _network ? _linkProperties : null;

        /// <summary>
        /// The request is ignored, so every callback hears of the one Wi-Fi network; Android
        /// delivers only matching networks and throws if the same callback is registered twice,
        /// where here it is added again and hears each event twice.
        /// </summary>
        public void RegisterNetworkCallback(NetworkRequest request, NetworkCallback networkCallback)
        {
            _callbacks.Add(networkCallback);
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (_callbacks.Contains(networkCallback) && _connected)
                {
                    Announce(networkCallback);
                }
            });
        }

        /// <summary>The Wi-Fi network comes or goes; every registered callback hears of it.</summary>
        internal void SetConnected(bool connected)
        {
            if (_connected == connected)
            {
                return;
            }

            _connected = connected;
            foreach (var callback in _callbacks.ToArray())
            {
                if (connected)
                {
                    Announce(callback);
                }
                else
                {
                    callback.OnLost(_network);
                }
            }
        }

        private void Announce(NetworkCallback networkCallback)
        {
            networkCallback.OnAvailable(_network);
            networkCallback.OnCapabilitiesChanged(_network, _capabilities);
            networkCallback.OnLinkPropertiesChanged(_network, _linkProperties);
        }

        /// <summary>
        /// Removing a callback that was never registered does nothing here; Android throws.
        /// </summary>
        public void UnregisterNetworkCallback(NetworkCallback networkCallback) => _callbacks.Remove(networkCallback);

        public class NetworkCallback : Java.Lang.Object
        {
            public virtual void OnAvailable(Network network)
            {
            }

            public virtual void OnLosing(Network network, int maxMsToLive)
            {
            }

            public virtual void OnLost(Network network)
            {
            }

            public virtual void OnUnavailable()
            {
            }

            public virtual void OnCapabilitiesChanged(Network network, NetworkCapabilities networkCapabilities)
            {
            }

            public virtual void OnLinkPropertiesChanged(Network network, LinkProperties linkProperties)
            {
            }

            public virtual void OnBlockedStatusChanged(Network network, bool blocked)
            {
            }
        }
    }
}
