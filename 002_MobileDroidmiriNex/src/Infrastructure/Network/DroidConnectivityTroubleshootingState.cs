/*
 * Report section named "Connectivity" for troubleshooting. It holds the network state, the
 * connectivity snapshot, the last ping result and the last ping error message. Info and the ping
 * fields are null when nothing is available.
 */
using Common.Domain.Application;
using Common.Domain.Network;
using JetBrains.Annotations;
using Mobile.Infrastructure.Network.Ping;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityTroubleshootingState : IServiceState
    {
        [UsedImplicitly]
        public NetworkState NetworkState { get; set; }
        [UsedImplicitly]
        public DroidConnectivityInfo Info { get; set; }
        [UsedImplicitly]
        public KnownServersPingResult? KnownServersPingResult { get; set; }
        [UsedImplicitly]
        public string KnownServersPingLastError { get; set; }

        public string Name => "Connectivity";
    }
}
