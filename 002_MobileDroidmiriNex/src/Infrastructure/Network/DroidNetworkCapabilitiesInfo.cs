/*
 * Plain copy of Android network capability values taken from NetworkCapabilities in
 * NetworkCallbackWrapper.Translate. It stores bandwidth estimates, an optional signal strength and
 * the capabilities and transports present on the network.
 */
using System.Collections.Generic;
using Android.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidNetworkCapabilitiesInfo
    {
        public DroidNetworkCapabilitiesInfo
        (
            int linkDownstreamBandwidthKbps,
            int linkUpstreamBandwidthKbps,
            int? signalStrength,
            IReadOnlyCollection<NetCapability> capabilities,
            IReadOnlyCollection<TransportType> activeTransports
        )
        {
            LinkDownstreamBandwidthKbps = linkDownstreamBandwidthKbps;
            LinkUpstreamBandwidthKbps = linkUpstreamBandwidthKbps;
            SignalStrength = signalStrength;
            Capabilities = capabilities;
            ActiveTransports = activeTransports;
        }

        public int LinkDownstreamBandwidthKbps { get; }
        public int LinkUpstreamBandwidthKbps { get; }
        /// <summary>
        /// Null on devices below Android Q, where the wrapper does not read it.
        /// </summary>
        public int? SignalStrength { get; }
        /// <summary>
        /// Contains only the capabilities the network reported as present, not every enum value.
        /// </summary>
        public IReadOnlyCollection<NetCapability> Capabilities { get; }
        public IReadOnlyCollection<TransportType> ActiveTransports { get; }
    }
}
