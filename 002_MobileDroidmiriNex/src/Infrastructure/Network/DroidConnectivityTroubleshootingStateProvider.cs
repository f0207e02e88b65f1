/*
 * Builds a fresh connectivity troubleshooting state on each GetState call. It resolves the network
 * state provider, the connectivity info provider and the ping monitor from the container at call
 * time, rather than taking them in the constructor. It copies their current values into a new
 * DroidConnectivityTroubleshootingState.
 */
using Common.Domain.Application;
using Common.Domain.Network;
using Core.Container;
using Mobile.Infrastructure.Network.Ping;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityTroubleshootingStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IComponentContext _componentContext;

        public DroidConnectivityTroubleshootingStateProvider(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public virtual IServiceState GetState()
        {
            // Resolved per call, so each report uses whatever instances the container returns at
            // that moment.
            var networkStateProvider = _componentContext.Resolve<INetworkStateProvider>();
            var connectivityInfoProvider = _componentContext.Resolve<IDroidConnectivityInfoProvider>();
            var pingMonitor = _componentContext.Resolve<IKnownServersPingMonitor>();

            return new DroidConnectivityTroubleshootingState
            {
                NetworkState = networkStateProvider.NetworkState,
                Info = connectivityInfoProvider.TryGetConnectivityInfo(),
                KnownServersPingResult = pingMonitor.TryGetLastResults(),
                KnownServersPingLastError = pingMonitor.TryGetLastException()?.Message,
            };
        }
    }
}
