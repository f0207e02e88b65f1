using System;
using Android.Content;
using Mobile.Infrastructure.Network;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// Raises on the system's connectivity broadcast, which this receiver gets before Android 6
    /// (that has no network callback).
    /// </summary>
    public class ConnectivityInvalidatedEventSource : BroadcastReceiver, IConnectivityInvalidatedEventSource
    {
        public event Action Invalidated;

        public override void OnReceive(Context context, Intent intent)
        {
            Invalidated?.Invoke();
        }
    }
}
