/*
 * Android network callback that feeds connectivity events into the connectivity info logger.
 * Register subscribes with a default request and seeds the logger with a snapshot of all current
 * networks via Reset. Each override forwards a translated copy of its arguments to the logger.
 * Most overrides then raise Invalidated so listeners re-read state; OnLinkPropertiesChanged does
 * not. _isRegistered makes repeated Register or Unregister calls no-ops.
 */
using Android.Net;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using System;
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class NetworkCallbackWrapper : ConnectivityManager.NetworkCallback, Mobile.Droid.Infrastructure.Network.INetworkCallback, INetworkCallbackRegistrator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NetworkCallbackWrapper));
        private readonly IDroidConnectivityInfoLogger _connectivityInfoLogger;
        /// <summary>
        /// Set right after RegisterNetworkCallback returns and cleared before
        /// UnregisterNetworkCallback is called.
        /// </summary>
        private bool _isRegistered;

        public NetworkCallbackWrapper(IDroidConnectivityInfoLogger connectivityInfoLogger)
        {
            _connectivityInfoLogger = connectivityInfoLogger;
        }

        /// <summary>
        /// Raised after a successful Register and after every callback except link property
        /// changes.
        /// </summary>
        public event Action Invalidated;

        public void Register(ConnectivityManager connectivityManager)
        {
            if (_isRegistered)
            {
                _logger.Info("Network callback is already registered. Skip registration");
                return;
            }

            _logger.Info("Trying to register");

            try
            {
                // Built without adding any capabilities or transports.
                var requestBuilder = new NetworkRequest.Builder();
                connectivityManager.RegisterNetworkCallback(requestBuilder.Build().NotNull(), this);
                _isRegistered = true;
                _logger.Info("Registered");

                // Enumerates the networks that exist right now, so the logger has entries before
                // callbacks update them.
                var allNetworks = connectivityManager.GetAllNetworks();
                var networkInfoList = new List<DroidNetworkInfo>(allNetworks.Length);
                foreach (var network in allNetworks)
                {
                    // Either call can return null. That half of the entry is then stored as null
                    // instead of translated.
                    var capabilities = connectivityManager.GetNetworkCapabilities(network);
                    var linkProperties = connectivityManager.GetLinkProperties(network);
                    var droidNetworkCapabilitiesInfo =
                        capabilities is not null ? Translate(capabilities) : null;
                    var droidNetworkLinkInfo = linkProperties is not null ? Translate(linkProperties) : null;
                    networkInfoList.Add(new DroidNetworkInfo(network.NetworkHandle, droidNetworkLinkInfo,
                        droidNetworkCapabilitiesInfo));
                }

                // Replaces the logger's whole network dictionary with this snapshot.
                _connectivityInfoLogger.Reset(networkInfoList);
                RaiseInvalidated();
            }
            catch (Java.Lang.SecurityException exception)
            {
                _isRegistered = false;
                _logger.Info("CTXM-10485 Network callback is not registered.");
                _logger.Warn(exception);
            }
        }

        public void Unregister(ConnectivityManager connectivityManager)
        {
            if (!_isRegistered)
            {
                _logger.Info("Network callback is not registered. Skip unregister");
                return;
            }

            _logger.Info("Unregister");
            // The flag is cleared before the platform call, so a later Register is not skipped
            // even if this call throws.
            _isRegistered = false;
            connectivityManager.UnregisterNetworkCallback(this);
        }

        private static DroidNetworkLinkInfo Translate(LinkProperties linkProperties)
        {
            return new(linkProperties.InterfaceName);
        }

        public override void OnAvailable(Android.Net.Network network)
        {
            // The logger is updated before Invalidated is raised, so listeners that re-read
            // connectivity info see this event.
            _connectivityInfoLogger.OnAvailable(network.NetworkHandle);
            RaiseInvalidated();
            base.OnAvailable(network);
        }

        public override void OnLosing(Android.Net.Network network, int maxMsToLive)
        {
            _connectivityInfoLogger.OnLosing(network.NetworkHandle, maxMsToLive);
            RaiseInvalidated();
            base.OnLosing(network, maxMsToLive);
        }

        public override void OnLost(Android.Net.Network network)
        {
            _connectivityInfoLogger.OnLost(network.NetworkHandle);
            RaiseInvalidated();
            base.OnLost(network);
        }

        public override void OnUnavailable()
        {
            _connectivityInfoLogger.OnUnavailable();
            RaiseInvalidated();
            base.OnUnavailable();
        }

        public override void OnCapabilitiesChanged(Android.Net.Network network, NetworkCapabilities networkCapabilities)
        {
            _connectivityInfoLogger.OnCapabilitiesChanged(network.NetworkHandle, Translate(networkCapabilities));
            RaiseInvalidated();
            base.OnCapabilitiesChanged(network, networkCapabilities);
        }

        public override void OnLinkPropertiesChanged(Android.Net.Network network, LinkProperties linkProperties)
        {
            // Unlike the other callbacks, this records the change without raising Invalidated.
            _connectivityInfoLogger.OnLinkPropertiesChanged(network.NetworkHandle, Translate(linkProperties));
            base.OnLinkPropertiesChanged(network, linkProperties);
        }

        /// <summary>
        /// Tests every NetCapability and TransportType enum value against the network. Only those
        /// reported present are kept.
        /// </summary>
        private static DroidNetworkCapabilitiesInfo Translate(NetworkCapabilities networkCapabilities)
        {
            var allCapabilities = (NetCapability[])Enum.GetValues(typeof(NetCapability));
            var allTransportTypes = (TransportType[])Enum.GetValues(typeof(TransportType));
            var activeCapabilities = allCapabilities.Where(networkCapabilities.HasCapability).ToArray();
            var activeTransportTypes = allTransportTypes.Where(networkCapabilities.HasTransport).ToArray();
#pragma warning disable CA1416
            int? signalStrength = Build.VERSION.SdkInt < BuildVersionCodes.Q
                ? null
                : networkCapabilities.SignalStrength;
#pragma warning restore CA1416
            var linkDownstreamBandwidthKbps = networkCapabilities.LinkDownstreamBandwidthKbps;
            var linkUpstreamBandwidthKbps = networkCapabilities.LinkUpstreamBandwidthKbps;
            var result = new DroidNetworkCapabilitiesInfo(
                linkDownstreamBandwidthKbps,
                linkUpstreamBandwidthKbps,
                signalStrength,
                activeCapabilities,
                activeTransportTypes
            );

            return result;
        }

        public override void OnBlockedStatusChanged(Android.Net.Network network, bool blocked)
        {
            _connectivityInfoLogger.OnBlockedStatusChanged(network.NetworkHandle, blocked);
            RaiseInvalidated();
            base.OnBlockedStatusChanged(network, blocked);
        }

        /// <summary>
        /// The single path through which Register and the callbacks notify Invalidated subscribers.
        /// </summary>
        private void RaiseInvalidated()
        {
            Invalidated.Raise();
        }
    }
}
