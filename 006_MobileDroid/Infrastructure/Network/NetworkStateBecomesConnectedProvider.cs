/*
 * Hands out one shared task that completes when the device regains network access, reading the
 * status from Xamarin.Essentials Connectivity. The getter creates the task and subscribes to
 * invalidations only while the device is offline. Each invalidation rechecks access and, once
 * connected, completes the task, unsubscribes and clears it, so the next offline wait starts
 * fresh.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Infrastructure.Network;
using Xamarin.Essentials;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// Checks the network access of the device again each time the connectivity may have changed.
    /// </summary>
    [Export(typeof(INetworkStateBecomesConnectedProvider))]
    public class NetworkStateBecomesConnectedProvider : INetworkStateBecomesConnectedProvider
    {
        private readonly IConnectivityInvalidatedEventSource _connectivity;
        private readonly object _lock = new object();
        /// <summary>
        /// Null while nobody is waiting for a connection.
        /// </summary>
        private TaskCompletionSource<bool> _connected;

        public NetworkStateBecomesConnectedProvider(IConnectivityInvalidatedEventSource connectivity)
        {
            _connectivity = connectivity;
        }

        public Task BecomesConnected
        {
            get
            {
                lock (_lock)
                {
                    if (IsConnected)
                    {
                        return Task.CompletedTask;
                    }

                    // All waiters during one offline spell share the same task and a single
                    // subscription.
                    if (_connected == null)
                    {
                        _connected = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                        _connectivity.Invalidated += OnInvalidated;
                    }

                    return _connected.Task;
                }
            }
        }

        private static bool IsConnected => Connectivity.NetworkAccess != NetworkAccess.None && Connectivity.NetworkAccess != NetworkAccess.Unknown;

        private void OnInvalidated()
        {
            TaskCompletionSource<bool> connected;
            lock (_lock)
            {
                // While the device is still offline, the task stays pending and the subscription
                // stays in place.
                if (_connected == null || !IsConnected)
                {
                    return;
                }

                connected = _connected;
                _connected = null;
                _connectivity.Invalidated -= OnInvalidated;
            }

            // Completed outside the lock, and continuations run asynchronously, so none of them
            // runs inside this handler.
            connected.SetResult(true);
        }
    }
}
