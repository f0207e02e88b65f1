// Stand-in for android.net.NetworkCapabilities.
using System.Collections.Generic;

namespace Android.Net
{
    public class NetworkCapabilities : Java.Lang.Object
    {
        private readonly HashSet<NetCapability> _capabilities;
        private readonly HashSet<TransportType> _transports;

        internal NetworkCapabilities(IEnumerable<NetCapability> capabilities, IEnumerable<TransportType> transports)
        {
            _capabilities = new HashSet<NetCapability>(capabilities);
            _transports = new HashSet<TransportType>(transports);
        }

        /// <summary>
        /// These three are fixed values here; Android reports measured or estimated figures for the
        /// network.
        /// </summary>
        public int SignalStrength { get; internal set; } = -50;

        public int LinkDownstreamBandwidthKbps { get; internal set; } = 100000;

        public int LinkUpstreamBandwidthKbps { get; internal set; } = 50000;

        public bool HasCapability(NetCapability capability) => _capabilities.Contains(capability);

        public bool HasTransport(TransportType transportType) => _transports.Contains(transportType);
    }
}
